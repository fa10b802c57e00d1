/*
 * Declares a component with a private alpha value and a Renderer field, and no behaviour.
 */
using UnityEngine;

public class HuanyingAlaphChange : MonoBehaviour {

	private float alpha;

	private Renderer render;
}
