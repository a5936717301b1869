/*
 * Fades two of this object's materials while the mouse is over it and brings them back when the
 * mouse leaves. Each frame it changes the alpha of material 0 by fadePerSecond scaled by frame
 * time, and material 2 copies that alpha.
 */
using UnityEngine;

public class FadeObject : MonoBehaviour
{

    [SerializeField] private float fadePerSecond = 2.5f;

    private float alphaTemp = 1;
    private int alphamodifier;


    private void OnMouseEnter()
    {
        // A modifier of 1 lowers the alpha in Update, so hovering fades the object out, and -1
        // fades it back in.
        alphamodifier = 1;

    }

    private void OnMouseExit()
    {
        alphamodifier = -1;

    }

    void Update()
    {
        Material material = GetComponent<Renderer>().materials[0];
        Material material2 = GetComponent<Renderer>().materials[2];

        Color color = material.color;
        Color color2 = material2.color;

        
        // Clamping only happens on the frame after alpha goes past 0 or 1. It also sets the
        // modifier to 0, so the fade stops until the mouse enters or leaves again.
        alphaTemp = color.a;
        if (alphaTemp < 0)
        {
            FadeDone();
            alphaTemp = 0;
            color.a = alphaTemp;
        }
        else if(alphaTemp > 1)
        {
            FadeDone();
            alphaTemp = 1;
            color.a = alphaTemp;
        }


        // At 2.5 per second and 60 frames per second, each frame moves alpha about 0.042, so a
        // full fade takes about 0.4 seconds.
        material.color = new Color(color.r, color.g, color.b, color.a - (fadePerSecond * Time.deltaTime * alphamodifier));
        material2.color = new Color(color2.r, color2.g, color2.b, color.a - (fadePerSecond * Time.deltaTime * alphamodifier));



    }

    private void FadeDone()
    {
        
        alphamodifier = 0;
        
    }

   


}
