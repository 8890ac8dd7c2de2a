/*
 * Plain holder for a day's experience amount, a hobby number and that hobby's experience, all set
 * by the constructor.
 */
using UnityEngine;

public class PackageEXP
{
    public int dayEXP;
    public int hobby;
    public int hobbyEXP;

    public PackageEXP(int dayEXP, int hobby, int hobbyEXP)
    {
        this.dayEXP = dayEXP;
        this.hobby = hobby;
        this.hobbyEXP = hobbyEXP;
    }
}
