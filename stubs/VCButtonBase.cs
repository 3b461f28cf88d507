// Stand-in for Virtual Controls' VCButtonBase (the on-screen buttons); not its code. A button is pressed in
// the frames in which the host holds its vcName (Engine.RunFrame).
using System.Linq;
using UnityEngine;

public class VCButtonBase : MonoBehaviour
{
	public string vcName;

	public bool Pressed { get { return Input.held.Contains(vcName); } }
	public bool PressBeganThisFrame { get { return Pressed && !Input.before.Contains(vcName); } }

	public static VCButtonBase GetInstance(string vcName)
	{
		return Engine.components.OfType<VCButtonBase>().FirstOrDefault(b => b.vcName == vcName && b.gameObject.activeInHierarchy);
	}
}
