/*
 * Sets the main texture of one material from a texture array, either at a given index or by
 * stepping forward and back with wrap-around.
 */
using UnityEngine;

public class ChangeTexture : MonoBehaviour
{
    public Material boyMaterial;
    public Texture[] textures;
    private int currentIndex;

    public void setTexture(int index)
    {
        // currentIndex is left unchanged here, so Next and Previous keep stepping from their own
        // last position.
        boyMaterial.mainTexture = textures[index];
    }

    public void Next()
    {
        // With 3 textures, index 2 steps to 3, which is past the last slot 2, so it wraps to 0.
        currentIndex = currentIndex + 1;

        if (currentIndex > (textures.Length - 1))
        {
            currentIndex = 0;
        }

        boyMaterial.mainTexture = textures[currentIndex];
    }

    public void Previous()
    {
        // Stepping back from 0 gives -1, which wraps to the last slot.
        currentIndex = currentIndex - 1;

        if (currentIndex < 0)
        {
            currentIndex = textures.Length - 1;
        }
        
        boyMaterial.mainTexture = textures[currentIndex];
    }
}
