/*
 * Merges every child mesh into one mesh on this object's own MeshFilter, keeping one submesh per
 * source so each keeps its material. It then destroys the source objects and turns off shadows and
 * probes on the merged renderer. Other scripts reach it through the static instance set in Awake
 * and must call CombineMesh themselves.
 */
using UnityEngine;

public class CombineMeshRender : MonoBehaviour {

    public static CombineMeshRender instance;

    void Awake() {
        instance = this;
    }

    //网格合并,將mesh中多個base 網格合成為一個網格并且盡量將mesh渲染合成為少的組件。最后所有子物體mesh組件全部移除
    public void CombineMesh() {
        // Materials and meshes are gathered by two separate GetComponentsInChildren calls. Submesh
        // i therefore gets material i only when every MeshFilter pairs with a MeshRenderer in the
        // same order.
        MeshRenderer[] meshRenderers = GetComponentsInChildren<MeshRenderer>();
        Material[] materials = new Material[meshRenderers.Length];
        for (int i = 0; i < meshRenderers.Length; i++) {
            materials[i] = meshRenderers[i].sharedMaterial;
        }
        MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combineInstances = new CombineInstance[meshFilters.Length];
        for (int i = 0; i < meshFilters.Length; i++) {
            combineInstances[i].mesh = meshFilters[i].sharedMesh;
            // localToWorldMatrix bakes each child's world placement into the vertices. The merged
            // mesh lines up with the old children only if this object sits at the world origin
            // with no rotation or scale.
            combineInstances[i].transform = meshFilters[i].transform.localToWorldMatrix;
            // Destroy takes effect at the end of the frame, so the source meshes can still be read
            // when CombineMeshes runs below.
            Destroy(meshFilters[i].gameObject);
        }
        if (transform.GetComponent<MeshFilter>() == null) {
            gameObject.AddComponent<MeshFilter>();
        }
        transform.GetComponent<MeshFilter>().mesh = new Mesh();
        // A false mergeSubMeshes keeps one submesh per source, which lets the materials array map
        // onto them one to one.
        transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combineInstances, false);
        transform.gameObject.SetActive(true);

        MeshRenderer meshRenderer = transform.GetComponent<MeshRenderer>();
        if (meshRenderer == null) {
            meshRenderer = gameObject.AddComponent<MeshRenderer>();
        }
        meshRenderer.sharedMaterials = materials;
        meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        meshRenderer.receiveShadows = false;
        meshRenderer.useLightProbes = false;
        meshRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
    }
}
