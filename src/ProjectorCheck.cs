using UnityEngine;
using UnityEngine.UI;

public class ProjectorCheck : MonoBehaviour
{
    private Transform parentTrans;
    private Projector pro;
    // Awake is called when the script instance is being loaded.
    private void Awake()
    {
        parentTrans = transform.parent;
        pro = GetComponent<Projector>();
        print("00000000000000000");
    }

    // Update is called once per frame
    void Update()
    {
        if (Mathf.Abs(parentTrans.position.x) >= 0.85f)
            pro.enabled = false;
        else if (parentTrans.position.z <= -0.5f || parentTrans.position.z >= 1.7f)
            pro.enabled = false;
        else if (!pro.enabled)
            pro.enabled = true;
    }
}
