/*
 * Plain record of a triangle's type, layer, tag and parent, captured before a stick.
 */
using UnityEngine;

namespace Assets.Scripts.Gameplay.TriangleScripts.Actions
{
	public class TriangleStickActionProperties {

		public Triangle.TRIANGLETYPES type;

		public int originalLayer;

		public string originalTag;

		public Transform originalParent;

	}
}
