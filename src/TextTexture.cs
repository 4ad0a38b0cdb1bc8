/*
 * A Text component that reports the texture of materialForRendering as its main texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextTexture : Text
{
    public override Texture mainTexture =>
        materialForRendering
            .mainTexture;
}
