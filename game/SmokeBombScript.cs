/*
 * Grows a smoke sprite each frame while its gas clip plays, then fades it out and destroys it.
 * Update starts both coroutines, and once the x scale passes 6, fading starts as well.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SmokeBombScript : MonoBehaviour
{
    private AudioSource audioSource;
    public AudioClip gas;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();

        audioSource.clip = gas;

        audioSource.Play();


    }
    void Update()
    {
        // Each coroutine applies its step before its first yield, so the scale rises by 0.03 per
        // frame.
        StartCoroutine(IncreaseSize());
        if (transform.localScale.x > 6f)
        {
            StartCoroutine(FadeOut());
        }
        // Starting from alpha 1, steps of 0.007 take about 143 frames to reach zero.
        if (gameObject.GetComponent<SpriteRenderer>().color.a <= 0f)
        {
            Destroy(gameObject);
        }
    }

    IEnumerator IncreaseSize()
    {
    
        transform.localScale += new Vector3(0.03f, 0.03f, 0.03f);
        yield return new WaitForEndOfFrame();
    }
    IEnumerator FadeOut()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(gameObject.GetComponent<SpriteRenderer>().color.r, gameObject.GetComponent<SpriteRenderer>().color.g, gameObject.GetComponent<SpriteRenderer>().color.b, gameObject.GetComponent<SpriteRenderer>().color.a - 0.007f);
        yield return new WaitForEndOfFrame();
    }
}
