/*
 * Merges the main textures of all child mesh renderers into one 1024-pixel atlas on Start. Each
 * child gets newMaterial with that atlas, and its mesh UVs are remapped into its own atlas region.
 */
using UnityEngine;
public class GUIoptimize : MonoBehaviour{
    public Material newMaterial;
    public Texture2D packedTexture;
    void  Start (){
        Component[] filters  = GetComponentsInChildren(typeof(MeshFilter));
        Texture2D[] textures = new Texture2D[filters.Length];
        for(int q = 0;q<filters.Length;q++)
        {
            textures[q] = (Texture2D) (filters[q] as MeshFilter).gameObject.renderer.material.mainTexture;
        }
        packedTexture = new Texture2D(1024, 1024, TextureFormat.ARGB32, false);
        // Returns normalized rects in input order, so uvs[n] belongs to filters[n]; textures are
        // padded by 1 pixel.
        Rect[] uvs = packedTexture.PackTextures(textures, 1, 1024);
        newMaterial.mainTexture = packedTexture;
        for (int n=0;n<filters.Length;n++)
        {
            (filters[n] as MeshFilter).gameObject.renderer.material = newMaterial;
            Vector2[] oldUVs = (filters[n] as MeshFilter).mesh.uv;
            Vector2[] newUVs = new Vector2[oldUVs.Length];
            for (int i=0;i<oldUVs.Length;i++)
            {
                // For example, an old UV (1,1) in rect (0.5, 0, 0.25, 0.25) becomes (0.75, 0.25).
                newUVs[i] = new Vector2(oldUVs[i].x*uvs[n].width + uvs[n].x, oldUVs[i].y*uvs[n].height + uvs[n].y);
            }
            (filters[n] as MeshFilter).mesh.uv = newUVs;
        }
    }
}   
