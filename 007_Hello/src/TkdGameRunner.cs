using UnityEngine;

public class TkdGameRunner : MonoBehaviour { }
