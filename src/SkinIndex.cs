/*
 * Pairs a skin type with a one-based position inside that type's sorted group.
 */
using UnityEngine;

public class SkinIndex
{
    public int type;
    public int index;

    public SkinIndex(int t, int i)
    {
        type = t;
        index = i;
    }
}
