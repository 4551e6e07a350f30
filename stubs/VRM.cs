// Stand-in for UniVRM's blend-shape proxy, which can't be had here: keeps each expression's weight.
using System.Collections.Generic;
using UnityEngine;

namespace VRM;

public class VRMBlendShapeProxy : MonoBehaviour
{
	public Dictionary<string, float> values = new();
	public void ImmediatelySetValue(string key, float value) => values[key] = value;
}
