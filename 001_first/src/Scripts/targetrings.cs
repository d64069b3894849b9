using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class targetrings : MonoBehaviour
{
    public void  OnCollisionEnter ( object @object  ){
        UnityEngine.Object.Destroy( ((UnityEngine.Object)(UnityScript.Lang.UnityRuntimeServices.ImplicitCast( Boo.Lang.Runtime.RuntimeServices.GetProperty(@object, "rigidbody" ), typeof(UnityEngine.Object) ))) );
        Transform a = transform;
        object f = Boo.Lang.Runtime.RuntimeServices.GetProperty(@object, "transform" );
        object f_2 = f;
        Boo.Lang.Runtime.RuntimeServices.SetProperty(f_2, "parent", a);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{ new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(@object, "transform", f) });
    }
}
