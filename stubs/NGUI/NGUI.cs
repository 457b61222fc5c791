// Stand-in for the NGUI widgets the game uses (UILabel, UISlider, UICamera, UITexture): scripts holding the
// values the game sets and reads; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISlider : MonoBehaviour
{
    public float sliderValue;
}

public class UICamera : MonoBehaviour
{
}

public class UITexture : MonoBehaviour
{
    public float alpha = 1;
}
