/*
 * Holds a name, a description and a private price; Price() multiplies that price by 10,000,000, so
 * 3 returns 30,000,000.
 */
using UnityEngine;

public struct CarCell
{
    public string name;
    long price;
    public string des;

    public CarCell(string _name, long _price, string _des)
    {
        name = _name;
        price = _price;
        des = _des;
    }

    public long Price()
    {
        return price * 10000000L;
    }
}
