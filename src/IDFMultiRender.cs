/*
 * Contract for controls that return several render data batches in one call.
 */
using UnityEngine;

public interface IDFMultiRender
{

    dfList<dfRenderData> RenderMultiple();

}
