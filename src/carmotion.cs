/*
 * Lays out traffic in up to three stages. Each stage shuffles a list of distances, moves 45 cars
 * to those distances behind startp on x, drops each car into a random lane on z and sets beeta on
 * 34 lane-changing scripts. Start finds the selected bike. FixedUpdate runs stage n once, when the
 * bike's varfortrafic equals n and trafficplacement still equals n, then increments
 * trafficplacement, so the stages run in the order 0, 1, 2 and each runs at most once. Both
 * generators leave dummyarray empty, so every call refills it from scratch.
 */
using System;

[System.Serializable]
public class carmotion : UnityEngine.MonoBehaviour
{
    public int bikeselected = 1;
    public UnityEngine.GameObject player;
    public UnityEngine.GameObject[] cars;
    public UnityEngine.GameObject startp;
    public int Difficult;
    public float[] Arrayzaxis = new float[] {30f, 33.36f, 36.69f, 39.98f};
    public bool[] caravailibility = new bool[] {true, true, true, true, true, true, true, true, true, true, true, true};
    /// <summary>
    /// Forty-five ascending distances; the generators shuffle only the first 44 and always write
    /// the last one, 1810, into slot 44.
    /// </summary>
    public UnityScript.Lang.Array distance1 = new UnityScript.Lang.Array(new object[] {55, 90, 130, 170, 210, 250, 290, 330, 370, 410, 450, 490, 530, 570, 610, 650, 690, 730, 770, 810, 850, 890, 930, 970, 1010, 1050, 1090, 1130, 1170, 1210, 1250, 1290, 1330, 1370, 1410, 1450, 1490, 1530, 1570, 1610, 1650, 1690, 1730, 1770, 1810});
    public UnityScript.Lang.Array dummyarray = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array randomdistances = new UnityScript.Lang.Array();
    public UnityEngine.Vector3 dummyposition;
    public float LastZ;
    public float LastX;
    public int ConfigIndex;
    public int TrafficLimit = 6;
    public int counter;
    public int booleanindex;
    public UnityEngine.Vector3[] positionar;
    public UnityEngine.Vector3 templocat;
    public int TrafficStage = 1;
    public int freecars = 12;
    /// <summary>
    /// Stage counter that starts at 0 and goes up by one after each stage; at 3 every stage is
    /// done.
    /// </summary>
    public int trafficplacement = 0;
    public bikecontrol bikescript;
    public lanechagning[] LaneChangingScripts;
    public virtual void Start()
    {
        // Only bikeselected 1 and 2 set player and bikescript; any other value leaves bikescript
        // null and FixedUpdate throws.
        if (bikeselected == 1)
        {
            player = UnityEngine.GameObject.Find("bikemen");
            bikescript = (bikecontrol)UnityEngine.GameObject.Find("bikemen").GetComponent(typeof(bikecontrol));
        }
        else if (bikeselected == 2)
        {
            player = UnityEngine.GameObject.Find("Bike22");
            bikescript = (bikecontrol)UnityEngine.GameObject.Find("Bike22").GetComponent(typeof(bikecontrol));
        }
    }
    public virtual void FixedUpdate()
    {
        // Stage 0 needs cars with at least 45 entries, randomdistances filled through index 44 and
        // LaneChangingScripts with at least 34 entries.
        if (bikescript.varfortrafic == 0 && trafficplacement == 0)
        {
            randomgenerator();
            for (int tempcounter = 0; tempcounter < 45; tempcounter++)
            {
                float tempdist = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(randomdistances[tempcounter]);
                
                // Cars go toward negative x from the spawn point: with startp at x 0, a distance
                // of 55 puts the car at x -55.
                float tempx = startp.transform.position.x - tempdist;
                UnityEngine.Vector3 tempvar = cars[tempcounter].transform.position;
                tempvar.x = tempx;
                cars[tempcounter].transform.position = tempvar;

                float tempz = Arrayzaxis[UnityEngine.Random.Range(0, 4)];
                
                UnityEngine.Vector3 tempvar1 = cars[tempcounter].transform.position;
                tempvar1.z = tempz;
                cars[tempcounter].transform.position = tempvar1;
                if (cars[tempcounter].transform.position.z >= 29.0f && cars[tempcounter].transform.position.z <= 40.1f)
                {
                    continue;
                }
                float tempz3 = 30.0f;
                
                UnityEngine.Vector3 tempvar3 = cars[tempcounter].transform.position;
                tempvar3.z = tempz3;
                cars[tempcounter].transform.position = tempvar3;
            }
            // Only the first 34 entries are touched, so LaneChangingScripts needs at least 34.
            for (int tempcounter = 0; tempcounter < 34; tempcounter++)
                LaneChangingScripts[tempcounter].beeta = 1;

            trafficplacement = trafficplacement + 1;
        }
        // Runs in a later fixed step than stage 0, because trafficplacement becomes 1 only after
        // stage 0 and varfortrafic must then read 1.
        if (bikescript.varfortrafic == 1 && trafficplacement == 1)
        {
            randomgenerator2();
            for (int tempcounter1 = 0; tempcounter1 < 45; tempcounter1++)
            {
                float tempdist1 = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(randomdistances[tempcounter1]);
                
                float tempx1 = startp.transform.position.x - tempdist1;
                UnityEngine.Vector3 tempvar4 = cars[tempcounter1].transform.position;
                tempvar4.x = tempx1;
                cars[tempcounter1].transform.position = tempvar4;

                float tempz1 = Arrayzaxis[UnityEngine.Random.Range(0, 4)];
                
                UnityEngine.Vector3 tempvar5 = cars[tempcounter1].transform.position;
                tempvar5.z = tempz1;
                cars[tempcounter1].transform.position = tempvar5;
                if (cars[tempcounter1].transform.position.z >= 29.0f && cars[tempcounter1].transform.position.z <= 40.1f)
                {
                    continue;
                }
                float tempz2 = Arrayzaxis[UnityEngine.Random.Range(0, 4)];
                
                UnityEngine.Vector3 tempvar6 = cars[tempcounter1].transform.position;
                tempvar6.z = tempz2;
                cars[tempcounter1].transform.position = tempvar6;
            }
            for (int tempcounter1 = 0; tempcounter1 < 34; tempcounter1++)
                LaneChangingScripts[tempcounter1].beeta = 1;

            trafficplacement = trafficplacement + 1;
        }
        // Last stage; once trafficplacement reaches 3, no block matches and FixedUpdate does
        // nothing.
        if (bikescript.varfortrafic == 2 && trafficplacement == 2)
        {
            randomgenerator();
            for (int tempcounter2 = 0; tempcounter2 < 45; tempcounter2++)
            {
                float tempdist2 = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(randomdistances[tempcounter2]);
                
                float tempx2 = startp.transform.position.x - tempdist2;
                UnityEngine.Vector3 tempvar7 = cars[tempcounter2].transform.position;
                tempvar7.x = tempx2;
                cars[tempcounter2].transform.position = tempvar7;

                float tempz4 = Arrayzaxis[UnityEngine.Random.Range(0, 4)];
                
                UnityEngine.Vector3 tempvar8 = cars[tempcounter2].transform.position;
                tempvar8.z = tempz4;
                cars[tempcounter2].transform.position = tempvar8;
                if (cars[tempcounter2].transform.position.z >= 29.0f && cars[tempcounter2].transform.position.z <= 40.1f)
                {
                    continue;
                }
                float tempz5 = Arrayzaxis[UnityEngine.Random.Range(0, 4)];
                
                UnityEngine.Vector3 tempvar9 = cars[tempcounter2].transform.position;
                tempvar9.z = tempz5;
                cars[tempcounter2].transform.position = tempvar9;
            }
            for (int tempcounter2 = 0; tempcounter2 < 34; tempcounter2++)
                LaneChangingScripts[tempcounter2].beeta = 1;

            trafficplacement = trafficplacement + 1;
        }
    }
    public virtual void randomgenerator()
    {
        // Copies 55 through 1770; 1810 is left out here and written straight into slot 44 at the
        // end.
        for (int counter = 0; counter < 44; counter++)
            dummyarray[counter] = distance1[counter];

        for (int num = 0; num < 44; num++)
        {
            // The exclusive upper bound length - 1 never picks the last slot, which after each
            // sort holds the largest remaining value, 1770. That value stays until the final pass,
            // where length is 1 and Range(0, 0) returns 0, so randomdistances[43] is always 1770
            // and only slots 0 to 42 are shuffled.
            int pick = UnityEngine.Random.Range(0, dummyarray.length - 1);
            
            
            randomdistances[num] = dummyarray[pick];
            // All distances are positive, so the zero sorts first and Shift removes exactly the
            // picked value, shrinking the array by one.
            dummyarray[pick] = 0;
            dummyarray.Sort();
            dummyarray.Shift();
        }
        randomdistances[44] = 1810;
    }
    /// <summary>
    /// Takes the same steps as randomgenerator and gives the same 44-plus-one layout; stage 1 calls
    /// this one, and stages 0 and 2 call randomgenerator.
    /// </summary>
    public virtual void randomgenerator2()
    {
        for (int counter = 0; counter < 44; counter++)
            dummyarray[counter] = distance1[counter];

        for (int num = 0; num < 44; num++)
        {
            int pick = UnityEngine.Random.Range(0, dummyarray.length - 1);
            
            
            randomdistances[num] = dummyarray[pick];
            dummyarray[pick] = 0;
            dummyarray.Sort();
            dummyarray.Shift();
        }
        randomdistances[44] = 1810;
    }
    public virtual void Main()
    {
    }
}
