// Stand-in for the NGUI widgets that the game's scripts use: only the members they call, with no
// drawing or touch handling.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UISprite : MonoBehaviour
{
	public float fillAmount;
}

public class UIProgressBar : MonoBehaviour
{
	public float value;
}

public class TypewriterEffect : MonoBehaviour
{
}
