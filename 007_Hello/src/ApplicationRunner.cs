using UnityEngine;

public class ApplicationRunner : MonoBehaviour { }
