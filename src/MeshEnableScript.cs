using UnityEngine;

public class MeshEnableScript : MonoBehaviour
{
    public GameObject[] MeshesToActivate;
    // Start is called before the first frame update
    void Start()
    {
        // Every entry must be set and have a SkinnedMeshRenderer, or the loop throws and later
        // meshes stay off.
        for (int i = 0; i < MeshesToActivate.Length; i++)
        {
            MeshesToActivate[i].GetComponent<SkinnedMeshRenderer>().enabled = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
