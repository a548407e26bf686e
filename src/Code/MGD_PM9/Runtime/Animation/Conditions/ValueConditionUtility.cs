/*
 * Applies the selected comparison operator to two floats, with valueA on the left side.
 */
using UnityEngine;

public class ValueConditionUtility
{

    public static bool Evaluate(ValueConditionOption condition, float valueA, float valueB)
    {

        switch (condition)
        {
            case ValueConditionOption.Equal:
                // This is an exact float comparison, so a position reached by arithmetic can
                // differ from the stored value in its last bits and read as not equal.
                return valueA == valueB;
            case ValueConditionOption.NotEqual:
                return valueA != valueB;
            case ValueConditionOption.GreaterThan:
                return valueA > valueB;
            case ValueConditionOption.GreaterThanOrEqual:
                return valueA >= valueB;
            case ValueConditionOption.LessThan:
                return valueA < valueB;
            case ValueConditionOption.LessThanOrEqual:
                return valueA <= valueB;
        }

        // Any option not listed above counts as false.
        return false;

    }

}
