using UnityEngine;

/// <summary>
/// A dial: SetNumber puts the sprite of digit n on its SpriteRenderer.
/// </summary>
public class Roll_Number : MonoBehaviour
{
    public Sprite[] sprites;

    public void SetNumber(int n)
    {
        GetComponent<SpriteRenderer>().sprite = sprites[n];
    }
}
