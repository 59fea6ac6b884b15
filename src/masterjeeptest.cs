/*
 * Moves this spawner forward at 25 units per second while LaunchCars makes nine passes, 0.1
 * seconds apart, to drop cars from dummycar. Update copies the spawner's position into posi each
 * frame, and LaunchCars shifts posi before each spawn. Each spawn therefore lands relative to
 * where the spawner is at that moment. A car is placed at a distance from zs2, chosen by pass
 * number, with a random lane offset from xs, and only once Time.time has passed nextlaunch.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class masterjeeptest : MonoBehaviour
{
    public float[] xs = new float[] { 0, 3.2f, 6.4f, 9.6f };
    public int[] zs = new int[] { 40, 65, 90, 110, 140, 170, 200, 225, 250, 265, 280 };
    public int[] zs2 = new int[] { 100, 200, 290, 280, 270, 240, 300, 320, 310, 150, 350 };
    public int[] cars = new int[] { 1, 2, 3 };
    public GameObject[] dummycar;
    public Vector3 posi;
    public Vector3 rotation;
    public int scores;
    public int x;
    public int launchrates = 1;
    public float nextlaunch;
    public float[] x3s = new float[] { 0, 3.1f, 6.2f, 9.3f };
    public int[] z2 = new int[] { 400, 440, 480, 520, 560, 600, 640, 680, 720, 760 };
    public int[] z3 = new int[] { 600, 640, 680, 720, 760, 800, 840, 880, 920, 960 };
    public GameObject[] dummycar2;
    public Vector3 posi2;
    public int launchrates2 = 1;
    public float nextlaunch2;
    public int m = 1;
    public int loopcounter1;
    public int loopcounter2;
    public int cartype;
    public GameObject Vehic1;
    public GameObject Vehic2;
    public GameObject Vehic3;
    public GameObject Vehic4;
    public GameObject Vehic5;
    
    public virtual void Start()
    {
        // LaunchCars launches its first car at once, before any Update has set posi.
        posi = transform.position;
        StartCoroutine_Auto(LaunchCars());
    }
    
    public virtual void Update()
    {
        // The spawner moves along its local forward axis. posi then copies the world position,
        // which overwrites the shifts LaunchCars made.
        transform.Translate(0, 0, 25 * Time.deltaTime);
        posi.x = transform.position.x;
        posi.y = transform.position.y;
        posi.z = transform.position.z;
    }
    
    public virtual IEnumerator LaunchCars()
    {
        int i = 0;
        while (i < 9)
        {
            // The integer Random.Range excludes its max, so any index of dummycar can be chosen.
            int pick = UnityEngine.Random.Range(0, dummycar.Length);
            GameObject carsel = dummycar[pick];
            // With launchrates 1, a launch blocks the next second. The nine passes span about 0.8
            // seconds, so usually only one car comes out.
            if (Time.time > nextlaunch)
            {
                // zs2 is read by pass number, so only its first nine entries are used. The first
                // car goes 100 units toward negative x.
                int distance = zs2[i];
                // Any of the four lane offsets, 9.6 included.
                float laneoffset = xs[UnityEngine.Random.Range(0, xs.Length)];
                // The lane offset goes on z and the distance on x. With offset 3.2 and distance
                // 100, a spawner at (0, 0, 0) places the car at (-100, 0, 3.2).
                posi.z += laneoffset;
                posi.x -= distance;
                // carsel is compared with each Vehic field, and a dummycar entry that matches none
                // spawns nothing. Vehic1 and Vehic2 keep their own prefab rotation, while the
                // others take the spawner's rotation.
                if (carsel == Vehic1) 
                    { 
                        Instantiate(carsel, posi, Vehic1.transform.rotation); 
                    }
                if (carsel == Vehic2) 
                    { 
                        Instantiate(carsel, posi, Vehic2.transform.rotation); 
                    }
                if (carsel == Vehic3) 
                    { 
                        Instantiate(carsel, posi, transform.rotation); 
                    }
                if (carsel == Vehic4) 
                    { 
                        Instantiate(carsel, posi, transform.rotation); 
                    }
                if (carsel == Vehic5) 
                    { 
                        Instantiate(carsel, posi, transform.rotation); 
                    }
                nextlaunch = Time.time + launchrates;
            }
            yield return new WaitForSeconds(0.1f);
            i += 1;
        }
    }
}
