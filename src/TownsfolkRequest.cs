/*
 * Holds an id, two strings and an integer; no constructor sets them.
 */
using UnityEngine;

public class TownsfolkRequest
{
    public int id;
    public string desc;
    public string type;
    public int info;
}
