/*
 * Contract for a touch source offering a refresh call, a count, a list and indexed access.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IDFTouchInputSource
{

	int TouchCount { get; }

	IList<dfTouchInfo> Touches { get; }

	void Update();

	dfTouchInfo GetTouch( int index );

}
