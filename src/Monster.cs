/*
 * Serializable record for a monster or item, made of flags and enum-typed settings. The
 * parameterized constructor takes each enum as an int and casts it, and it never sets hp, so hp
 * stays 0 there.
 */
using UnityEngine;

[System.Serializable]
public class Monster {
    public int id;
    public string Name;
    public string model;
    public int hp;
    public bool hpShow;
    public bool miss;
    public bool drop;
    public bool affect;
    public bool stopDrop;
    public Area area;
    public DisapperWay disapperWay;
    public DropEffect dropEffect;
    public CrashEffect crashEffect;
    public ItemType itemType;

    public Monster() { }
    public Monster(int id, string name, string model, bool isShow, bool isMiss, bool isDrop, bool isAffect, int dieeffect, int disapperWay, int dropEffect, int crashEffect, bool stopDrop,int itemT)
    {
        this.id = id;
        Name = name;
        this.model = model;
        hpShow = isShow;
        miss = isMiss;
        drop = isDrop;
        affect = isAffect;
        // The dieeffect argument is what fills area.
        area = (Area)dieeffect;
        // C# enum casts do not check range, so an int outside the defined values is stored
        // unchanged.
        this.disapperWay = (DisapperWay)disapperWay;
        this.dropEffect = (DropEffect)dropEffect;
        this.crashEffect = (CrashEffect)crashEffect;
        this.stopDrop = stopDrop;

        itemType = (ItemType)itemT;
    }
}
