// Stand-in for the EZ GUI library's EZScreenPlacement: places objects relative to the screen edges when drawn;
// with nothing drawn, the objects keep the positions they have.
using UnityEngine;

public class EZScreenPlacement : MonoBehaviour
{
	public void PositionOnScreen()
	{
	}

	public void PositionOnScreenRecursively()
	{
	}
}
