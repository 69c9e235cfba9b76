using UnityEngine;

public class ArrowController : MonoBehaviour
{
    public GameObject Target;

    // Update is called once per frame
    void Update()
    {
        // With no target set, the arrow keeps its last orientation.
        if (Target != null)
        {
            transform.LookAt(Target.transform);
        }
    }
}
