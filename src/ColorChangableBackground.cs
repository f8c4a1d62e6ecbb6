/*
 * Animates two colours on the renderer's shared material, changing its shader to the named one
 * when needed, so every object using that material changes with it.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ColorChangableBackground : MonoBehaviour
{
	private bool isColorChangeShader;

	public HSBColorChange colorChangeA = new HSBColorChange();

	public HSBColorChange colorChangeB = new HSBColorChange();

	public string shaderName = "Custom/ColorChange1";

	private void Awake()
	{
		colorChangeA.Init();
		colorChangeB.Init();
		Renderer component = GetComponent<Renderer>();
		// Swaps in the colour shader when another shader is set; either way the colours are animated.
		if (component != null && component.sharedMaterial != null)
		{
			if (component.sharedMaterial.shader.name != shaderName)
			{
				component.sharedMaterial.shader = Shader.Find(shaderName);
			}
			isColorChangeShader = true;
		}
	}

	private void LateUpdate()
	{
		// Stays false without a renderer or material, so nothing updates then; otherwise both
		// colours step each frame into _FogColor and _SkyColor.
		if (isColorChangeShader)
		{
			colorChangeA.Update();
			colorChangeB.Update();
			GetComponent<Renderer>().sharedMaterial.SetColor("_FogColor", colorChangeA.color);
			GetComponent<Renderer>().sharedMaterial.SetColor("_SkyColor", colorChangeB.color);
		}
	}
}
