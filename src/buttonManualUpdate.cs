/*
 * Declares an empty component that adds no behaviour to its object.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class buttonManualUpdate : MonoBehaviour
{
    public buttonManualUpdate()
    {
    }
}
