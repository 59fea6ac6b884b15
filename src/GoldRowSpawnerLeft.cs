/*
 * Places a row of five gold objects once on negative x, each in a random lane on z. Start finds
 * the selected bike and draws 9 distinct offsets from the 19 in xaxis. FixedUpdate, while
 * varfortrafic and GoldState are both 0, moves the coins to those offsets and sets GoldState to 1.
 * GoldState then becomes 2 once varfortrafic reads 1.
 */
using System;

[System.Serializable]
public class GoldRowSpawnerLeft : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] gold;
    public float[] Arrayzaxis = new float[] {30f, 33.36f, 36.69f, 39.98f};
    public int[] xaxis = new int[] {-100, -200, -300, -400, -500, -600, -700, -800, -900, -1000, -1100, -1200, -1300, -1400, -150, -1350, -950, -750, -1050};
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
        if ((bikescript.varfortrafic == 0) && (GoldState == 0))
        {
            // Only the first five of the nine drawn offsets are used, so gold needs at least five
            // entries.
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
        for (int counter = 0; counter < 19; counter++)
            dummyarray[counter] = xaxis[counter];

        // All 19 values are copied but only 9 are drawn, so the 10 values that are never picked
        // stay in dummyarray.
        for (int num = 0; num < 9; num++)
        {
            // The range shrinks by one each pass because Pop removed the zeroed pick, giving 19
            // choices on the first pass and 11 on the ninth.
            int pick = UnityEngine.Random.Range(0, dummyarray.length);
            
            
            randomdistances[num] = dummyarray[pick];
            // All values here are negative, so the zero written over the pick sorts last and Pop
            // drops it.
            dummyarray[pick] = 0;
            dummyarray.Sort();
            dummyarray.Pop();
        }
    }
    public virtual void Main()
    {
    }
}
