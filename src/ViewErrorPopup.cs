/*
 * Error popup reusing ViewStoryPopup behaviour unchanged under its own type.
 */
using UnityEngine;
using Hello.Validation;

public class ViewErrorPopup : ViewStoryPopup
{
}
