/*
 * Places a row of five gold objects once, along x at shuffled offsets, each in a random lane on z.
 * Start finds the selected bike's bikecontrol and fills randomdistances with a shuffle of xaxis.
 * FixedUpdate waits for the bike's varfortrafic to be 0, moves the coins and steps GoldState from
 * 0 to 1. GoldState then becomes 2 once varfortrafic reads 1.
 */
using System;

[System.Serializable]
public class GoldRowSpawner : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] gold;
    public float[] Arrayzaxis = new float[] {30f, 33.36f, 36.69f, 39.98f};
    public int[] xaxis = new int[] {1200, 1500, 1300, 1100, 900, 700, 500, 300, 100};
    public bikecontrol bikescript;
    public float ZPosition;
    public int GoldState;
    public int bikeselected = 1;
    public UnityScript.Lang.Array dummyarray = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array randomdistances = new UnityScript.Lang.Array();
    public virtual void Start()
    {
        if (bikeselected == 1)
            bikescript = (bikecontrol)UnityEngine.GameObject.Find("bikemen").GetComponent(typeof(bikecontrol));
        else if (bikeselected == 2)
            bikescript = (bikecontrol)UnityEngine.GameObject.Find("Bike22").GetComponent(typeof(bikecontrol));
        randomgenerator3();
    }
    public virtual void FixedUpdate()
    {
        // GoldState 0 lets this block run only once, because nothing in this class sets it back to
        // 0.
        if ((bikescript.varfortrafic == 0) && (GoldState == 0))
        {
            for (int i = 0; i < 5; i++)
            {
                
                UnityEngine.Vector3 tempvar = gold[i].transform.position;
                
                tempvar.x = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(randomdistances[i]);
                gold[i].transform.position = tempvar;
                int val = UnityEngine.Random.Range(0, 4);
                ZPosition = Arrayzaxis[val];
                
                UnityEngine.Vector3 tempvar1 = gold[i].transform.position;
                tempvar1.z = ZPosition;
                gold[i].transform.position = tempvar1;
                GoldState = 1;
            }
        }
        if ((bikescript.varfortrafic == 1) && (GoldState == 1))
            GoldState = 2;
    }
    public virtual void randomgenerator3()
    {
        for (int counter = 0; counter < 9; counter++)
            dummyarray[counter] = xaxis[counter];

        for (int num = 0; num < 9; num++)
        {
            // Each pass zeroes the pick and sorts, and since every value is positive the zero
            // comes first and Shift drops it, so the nine draws return each xaxis value once.
            // Example: drawing 1300 first leaves 100 through 1500 without 1300.
            int pick = UnityEngine.Random.Range(0, dummyarray.length);
            
            
            randomdistances[num] = dummyarray[pick];
            dummyarray[pick] = 0;
            dummyarray.Sort();
            dummyarray.Shift();
        }
    }
    public virtual void Main()
    {
    }
}
