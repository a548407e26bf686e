/*
 * Default condition that always evaluates true; subclasses override Evaluate.
 */
using UnityEngine;

public class BaseCondition : MonoBehaviour
{
    public virtual bool Evaluate()
    {
        return true;
    }
}
