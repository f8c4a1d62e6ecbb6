using DG.Tweening;
using UnityEngine;

/// <summary>
/// Everything GameScene needs to play one level, worked out from its number alone. Difficulty grows
/// over the first 200 levels and then stays; dots plus balls never pass GameScene's pool of 30, and
/// the balls fit between the evenly spaced dots.
/// </summary>
public class Level
{
	private static Ease[] eases = new Ease[] { Ease.InOutQuad, Ease.Linear, Ease.InOutSine, Ease.OutQuad };

	public int levelNumber;

	public int numberDotsOnCircle;

	public int numberDotsToCreate;

	/// <summary>
	/// The shot's step is divided by this, so a larger value flies more slowly.
	/// </summary>
	public float velocidadDisparo;

	public bool mostrarLineas;

	/// <summary>
	/// 0: the ring turns 360 to 499 degrees at a time with an ease; 1: it turns steadily while the
	/// queue swings sideways.
	/// </summary>
	public int tipoDeNivel;

	public Vector3 rotateVector;

	public float rotateDelay;

	public Ease rotateEase;

	public LoopType rotateLoopType;

	public float esperarParaEmpezar;

	/// <summary>
	/// Seconds for one full turn in type 1.
	/// </summary>
	public float levelVelocidad;

	public float cantidadMoverFilaPuntosX;

	public float cantidadMoverFilaPuntosY;

	public float velocidadMoverBolasPingPong;

	public Level(int level)
	{
		levelNumber = level;
		int step = Mathf.Clamp(level - 1, 0, 200);
		// Level 1 has 3 dots and 4 balls; from level 200 up to 9 dots and 12 balls.
		numberDotsOnCircle = 2 + step / 40 + level % 3;
		numberDotsToCreate = 3 + step / 30 + level % 4;
		velocidadDisparo = 0.5f;
		mostrarLineas = level % 5 != 0;
		tipoDeNivel = level % 4 == 3 ? 1 : 0;
		rotateVector = level % 2 == 0 ? new Vector3(0f, 0f, -1f) : new Vector3(0f, 0f, 1f);
		rotateDelay = 6f - step * 0.015f;
		rotateEase = eases[level % eases.Length];
		rotateLoopType = level / 2 % 2 == 0 ? LoopType.Yoyo : LoopType.Incremental;
		esperarParaEmpezar = 0.5f;
		levelVelocidad = 8f - step * 0.02f;
		cantidadMoverFilaPuntosX = tipoDeNivel == 1 ? step * 0.0075f : 0f;
		cantidadMoverFilaPuntosY = 0f;
		velocidadMoverBolasPingPong = 2f;
	}

	public override string ToString()
	{
		string text = "level " + levelNumber + ", type " + tipoDeNivel + ", " + numberDotsOnCircle + " dots, " + numberDotsToCreate + " balls, shot speed 1/" + velocidadDisparo + ", lines " + mostrarLineas;
		if (tipoDeNivel == 0)
		{
			return text + ", turns " + rotateVector.z + " in " + rotateDelay + "s " + rotateEase + " " + rotateLoopType;
		}
		return text + ", turns " + rotateVector.z + " every " + levelVelocidad + "s after " + esperarParaEmpezar + "s, swings " + cantidadMoverFilaPuntosX + " every " + velocidadMoverBolasPingPong + "s";
	}
}
