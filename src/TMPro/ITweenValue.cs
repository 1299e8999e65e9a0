/*
 * Contract for a value that a tween drives by progress fraction, with duration and target checks.
 */
using UnityEngine;
using UnityEngine.UI;


namespace TMPro
{
    internal interface ITweenValue
    {
        void TweenValue(float floatPercentage);
        bool ignoreTimeScale { get; }
        float duration { get; }
        bool ValidTarget();
    }
}
