/*
 * Buy.Product accepts a product name and does nothing with it.
 */
using UnityEngine;

public static class Buy{
    public static void Product(string ProductName)
    {
    } 
}
