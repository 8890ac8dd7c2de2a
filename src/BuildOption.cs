/*
 * Bundles an id, a name, a cost array and an object flag for one build option, all set once by the
 * constructor.
 */
using UnityEngine;

public class BuildOption
{
    int id;
    string name;
    int[] cost = new int[6];
    bool hasObject;

    public BuildOption(int id, string name, int[] cost, bool hasObject)
    {
        this.id = id;
        this.name = name;
        this.cost = cost;
        this.hasObject = hasObject;
    }
}
