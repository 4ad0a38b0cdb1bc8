/*
 * Declares a class with no fields, properties or methods at all.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollViewSpeed
{
   
}
