/*
 * Plain holder for an id, a value q and a world position, all set by the constructor.
 */
using UnityEngine;

public class PackageItem
{
    public int id;
    public int q;
    public Vector3 pos;

    public PackageItem(int id, int q, Vector3 pos)
    {
        this.id = id;
        this.q = q;
        this.pos = pos;
    }
}
