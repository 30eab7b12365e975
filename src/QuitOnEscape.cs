/*
 * Quits the application while Escape is held, but only on Android; other platforms ignore the key.
 */
using System;
using UnityEngine;

[Serializable]
public class QuitOnEscape : MonoBehaviour
{
    public QuitOnEscape()
    {
    }

    public void Start()
    {
    }

    public void Update()
    {
        if ((Application.platform == RuntimePlatform.Android) && Input.GetKey(KeyCode.Escape))
            Application.Quit();
    }
}
