/*
 * Popup view that inherits all of its behavior from ViewStoryPopup.
 */
using UnityEngine;

public class ViewNoMoreAds : ViewStoryPopup
{
}
