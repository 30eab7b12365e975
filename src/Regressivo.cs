/*
 * Counts down whole seconds from quantTempo, writes the remainder to the object named regressivo,
 * and spawns explosao once at zero. The Zerar button restarts the count and rearms the explosion.
 * The count lives in static fields shared by every instance.
 */
using System;
using UnityEngine;

[Serializable]
public class Regressivo : MonoBehaviour
{
    [NonSerialized]
    public static float contRegressivo;

    [NonSerialized]
    public static int exibir;

    public GameObject explosao;

    private bool explodiu;

    public int quantTempo;

    [NonSerialized]
    public static float tempoInicial;

    public Regressivo()
    {
    }

    public void OnGUI()
    {
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Zerar", GUILayout.Width(80f)))
        {
            contRegressivo = 0f;
            tempoInicial = Time.time;
            this.explodiu = false;
        }

        GUILayout.EndHorizontal();
    }

    public void Start()
    {
        contRegressivo = 0f;
        tempoInicial = Time.time;
    }

    public void Update()
    {
        // The int cast drops fractions, so exibir changes once per second and stays exactly 0 for
        // a full second.
        contRegressivo = (int)(Time.time - tempoInicial);
        exibir = (int)(quantTempo - contRegressivo);
        if (exibir >= 0)
            GameObject.Find("regressivo").guiText.text = "time: " + exibir;
        if ((exibir == 0) && !this.explodiu)
        {
            UnityEngine.Object.Instantiate(explosao, this.transform.position, this.transform.rotation);
            this.explodiu = true;
        }
    }
}
