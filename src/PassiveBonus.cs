/*
 * Plain data holder pairing an integer id with an exp amount.
 */
using UnityEngine;

public class PassiveBonus {
    public int id;
    public int exp;

    public PassiveBonus(int id, int exp) {
        this.id = id;
        this.exp = exp;
    }
}
