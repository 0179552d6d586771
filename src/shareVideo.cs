/*
 * Holds only the button's materials, label and state fields and defines no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class shareVideo : MonoBehaviour
{
 	public Material[] materials;

    public TextMesh teksti;
    Color[] colors;


   
    private bool disabled;
    private bool clicked;
    bool hide;
    float timer;
}
