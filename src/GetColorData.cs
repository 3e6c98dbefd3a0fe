/*
 * Turns the inspector color into an "R,G,B,255" string through a context-menu command.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

public class GetColorData :MonoBehaviour
{
	public UnityEngine.Color nowColor;
	public string colordata;

	[ContextMenu ("获取颜色")]
	public void GetColor ()
	{
		// The cast truncates, so a channel of 0.5 gives 127, not 128.
		colordata = ((int)(nowColor.r * 255)) + ",";
		colordata += ((int)(nowColor.g * 255)) + ",";
		colordata += ((int)(nowColor.b * 255)) + ",";
		colordata += "255";
	}
}
