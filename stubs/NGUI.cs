// Plain stand-in for the NGUI widgets that the game's scripts use: their values only, nothing drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
    public Color color = new Color(1f, 1f, 1f);
    public float alpha = 1f;
}

public class UIInput : MonoBehaviour
{
    public string value = "";
}

public class UISlider : MonoBehaviour
{
    public float value = 1f;
}

public class UIPopupList : MonoBehaviour
{
    public string value = "";
}
