/*
 * Pairs an integer id with a GameObject, both set by the constructor.
 */
using UnityEngine;

public class PackagePickup
{
    public int id;
    public GameObject obj;

    public PackagePickup(int id, GameObject obj)
    {
        this.id = id;
        this.obj = obj;
    }
}
