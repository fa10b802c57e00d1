/*
 * At Awake, merges every active child mesh into one new mesh on this object. Each source mesh
 * stays its own submesh and is drawn with the matching child's shared material. The child objects
 * are then deleted, and shadows and probes are turned off on the merged renderer.
 */
using UnityEngine;

public class ComBineModel : MonoBehaviour
{
    void Awake()
    {
        //可能的渲染都优化掉
        MeshRenderer[] _renders = GetComponentsInChildren<MeshRenderer>();
        // Material slot i must line up with submesh i built below, because the materials array is
        // assigned by index.
        Material[] _materials = new Material[_renders.Length];
        for (int i = 0; i < _renders.Length; i++)
        {
            //得到当前物体材料的引用
            _materials[i] = _renders[i].sharedMaterial;
        }

        MeshFilter[] _filters = GetComponentsInChildren<MeshFilter>();
        CombineInstance[] _combines = new CombineInstance[_filters.Length];
        for (int i = 0; i < _filters.Length; i++)
        {
            _combines[i].mesh = _filters[i].sharedMesh;
            _combines[i].transform = _filters[i].transform.localToWorldMatrix;
            // Destroy takes effect at the end of the frame, so the mesh and matrix just read stay
            // valid.
            Destroy(_filters[i].gameObject);
        }
        if (transform.GetComponent<MeshFilter>() == null)
        {
            gameObject.AddComponent<MeshFilter>();
        }
        transform.GetComponent<MeshFilter>().mesh = new Mesh();
        // Passing false for mergeSubMeshes keeps one submesh per source mesh, which lets the
        // materials array map onto them.
        transform.GetComponent<MeshFilter>().mesh.CombineMeshes(_combines, false);
        transform.gameObject.SetActive(true);

        var newMeshRenderer = transform.GetComponent<MeshRenderer>();
        if (newMeshRenderer == null)
        {
            newMeshRenderer = gameObject.AddComponent<MeshRenderer>();
        }
        newMeshRenderer.sharedMaterials = _materials;
        newMeshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        newMeshRenderer.receiveShadows = false;
        newMeshRenderer.useLightProbes = false;
        newMeshRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;

    }
}
