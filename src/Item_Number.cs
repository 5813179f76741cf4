using UnityEngine;

/// <summary>
/// An item slot: SetItem puts sprite n on its SpriteRenderer.
/// </summary>
public class Item_Number : MonoBehaviour
{
    public Sprite[] sprites;

    public void SetItem(int n)
    {
        GetComponent<SpriteRenderer>().sprite = sprites[n];
    }
}
