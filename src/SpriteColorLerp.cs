/*
 * Each frame, moves the sprite's color a lerpSpeed × deltaTime share of the remaining gap toward
 * lerpColor, easing in.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class SpriteColorLerp : MonoBehaviour
{
    private SpriteRenderer s;
    public Color lerpColor;
    public float lerpSpeed = 5f;

    private void Start()
    {
        s = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        s.color = Color.Lerp(s.color, lerpColor, lerpSpeed * Time.deltaTime);
    }
}
