/*
 * Every frame, walks this object and all its descendants. For each one with a ParticleSystem or
 * SkeletonAnimation, it adjusts the sortingOrder of every renderer under it. A non-negative order
 * is added only to renderers still below it: order 10 turns 3 into 13 and leaves 12 alone. A
 * negative order is assigned outright.
 */
using Spine.Unity;
using UnityEngine;

public class ParticalDepth : MonoBehaviour {

    public int order;
    private void OnEnable()
    {
    }
    // Update is called once per frame
    void Update ()
    {
	    foreach (var child in GetComponentsInChildren<Transform>())
	    {
	        if (child.GetComponent<ParticleSystem>() != null || child.GetComponent<SkeletonAnimation>() != null)
	        {
	            var parts = child.GetComponentsInChildren<Renderer>();
	            for (int i = 0, j = parts.Length; i < j; i++)
	            {
	                var item = parts[i];
	                if (order >= 0)
	                {
                       if (item.sortingOrder < order)
                        {
                            item.sortingOrder += order;
                        }

	                }
	                else
	                {
	                    item.sortingOrder = order;
	                }
	            }              
	        }
	    }
    }
}
