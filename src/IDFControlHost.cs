/*
 * Contract for adding child controls by generic type, runtime type, instance or prefab.
 */
using UnityEngine;

public interface IDFControlHost
{
	T AddControl<T>() where T : dfControl;

	dfControl AddControl( System.Type controlType );

	void AddControl( dfControl child );

	dfControl AddPrefab( GameObject prefab );

}
