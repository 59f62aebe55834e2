// Stand-in for the NGUI plug-in: only the members that the game's scripts use. NGUI sends OnClick to a
// clicked object; the host does that with SendMessage.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) => go.SetActive(state);
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public static class Localization
{
	public static string language;
}
