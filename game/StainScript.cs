/*
 * Places a stain at local z 0 with scale 2.5, lowers its alpha by 0.005 each frame, and removes it
 * after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StainScript : MonoBehaviour
{
    void Start()
    {
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
        // The Vector2 converts implicitly to a Vector3, so the z scale becomes 0.
        transform.localScale = new Vector2(2.5f, 2.5f);
    }
    void Update()
    {
        StartCoroutine(FadeOut());
        // The delay counts from the first frame's call. At 60 frames per second, alpha drops by
        // about 0.9 before then.
        Destroy(gameObject, 3);
    }

    IEnumerator FadeOut()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(gameObject.GetComponent<SpriteRenderer>().color.r, gameObject.GetComponent<SpriteRenderer>().color.g, gameObject.GetComponent<SpriteRenderer>().color.b, gameObject.GetComponent<SpriteRenderer>().color.a - 0.005f);
        yield return new WaitForEndOfFrame();
    }
}
