/*
 * Copies each rendered camera image to the output through mat with Graphics.Blit, in edit mode
 * too.
 */
using UnityEngine;

[ExecuteInEditMode]

public class CqShaderCs : MonoBehaviour

{

    public Material mat;

    // Use this for initialization
    void Start()

    {

    }



    void OnRenderImage(RenderTexture src, RenderTexture dest)

    {

        Graphics.Blit(src, dest, mat);

    }



}
