/*
 * Arranges a ring of objects around this transform's local origin and turns them around it in the
 * XZ plane each frame, each one facing the centre. Start fills spinObjectsTrans and sets the
 * starting angles in objectAngles through PositionInCircle. Update then advances those stored
 * angles by spinSpeed degrees per second. objectAngles is the only state carried between frames,
 * so Start must run before Update reads it.
 */
using UnityEngine;

public class SpinningObjects : MonoBehaviour
{
    private const int DEF_NUM_OF_OBJS = 3;
    private const float DEF_RAD = .1f;

    public float radius;
    public int numberOfObjects;
    public GameObject objectPrefab;

    public float spinSpeed = 100.0f;

    private Transform[] spinObjectsTrans;
    private float[] objectAngles;
    private Vector3 centerPos;

    void Awake(){
    	// A radius left at 0 in the inspector becomes 0.1.
    	if(radius ==0){
    		radius = DEF_RAD;
    	}
    }

    // Use this for initialization
    void Start ()
    {
        if (numberOfObjects == 0)
        {
            numberOfObjects = DEF_NUM_OF_OBJS;
        }
        spinObjectsTrans = new Transform[numberOfObjects];
        objectAngles = new float[numberOfObjects];
        // Slot 0 is the transform of objectPrefab itself, not a copy, and it is not reparented, so
        // the referenced object must be a scene object that acts as the first ring member. Only
        // slots 1 onward are instantiated and parented here.
        spinObjectsTrans[0] = objectPrefab.transform;
        for (int i = 1; i < numberOfObjects; i++)
        {               
            GameObject space = Instantiate(objectPrefab, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity) as GameObject;
            spinObjectsTrans[i] = space.transform;
            spinObjectsTrans[i].parent = transform;
        }
        centerPos = Vector3.zero;
        int count = 0;
        foreach (Transform tr in spinObjectsTrans)
        {
            // Passing false makes PositionInCircle set and store the evenly spaced start angle for
            // index count.
            tr.localPosition = (PositionInCircle(centerPos, radius, count, false));
            count++;
        }
    }
	
    // Update is called once per frame
    void Update ()
    {
        for (int i = 0; i < numberOfObjects; i++)
        {               
            Transform tr = spinObjectsTrans[i];

            // The facing comes from the previous frame's position, before the move below.
            Vector3 targetDir = centerPos - tr.localPosition;
            Quaternion rotation = Quaternion.LookRotation(new Vector3(targetDir.x, targetDir.y, targetDir.z));
            tr.localRotation = rotation;
            Vector3 pos = PositionInCircle(centerPos, radius, i, true);
            tr.localPosition = pos;
        }
    }
    private Vector3 PositionInCircle(Vector3 center, float radius, int currNum, bool isRotating)
    {
        float ang;
        if (!isRotating)
        {
            // This is integer division. Three objects sit 120 degrees apart, but seven give 360/7
            // = 51, so the angles 0, 51, ..., 306 leave a wider gap before 360.
            ang = (360/numberOfObjects) * currNum;
            objectAngles[currNum] = ang;
        }
        else
        {
            ang = objectAngles[currNum];
            // The wrap happens before the step is added, so the stored angle can exceed 360 for
            // one frame. For example, 359 plus a 2 degree step stores 361, which is reduced to 1
            // on the next call before that call's step is added.
            if (ang >= 360)
            {
                ang -= 360;
            }
            // At spinSpeed 100 and 60 frames per second, each step is about 1.67 degrees.
            ang += spinSpeed * Time.deltaTime;
            objectAngles[currNum] = ang;
        }

        Vector3 pos;
        // Degrees are converted to radians, and y keeps the centre's height, so the ring lies flat
        // in XZ.
        float x = center.x + (radius * Mathf.Cos(ang * Mathf.PI / 180)); 
        float y = center.y; 
        float z = center.z  + (radius * Mathf.Sin(ang * Mathf.PI / 180));
        pos = new Vector3(x, y, z);
        return pos;
    }
    private void DestroyObjects()
    {
        foreach (Transform tr in spinObjectsTrans)
        {
            Destroy(tr.gameObject);
        }

        
        enabled = false;
    }		
}
