using UnityEngine;
using System.Collections;

public class CharacterMaterialManager : MonoBehaviour {

	// all materials of the avatar parts, in the same order as in the create avatar scene
	public Material[] HeadMat;
	public Material[] BoyBodyMat;
	public Material[] GirlBodyMat;
	public Material[] ShoulderMat;
	public Material[] ArmMat;
	public Material[] LegMat;
}
