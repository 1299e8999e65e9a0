/*
 * Declares the contract for an element that can rebuild with a shared material, and a serializable
 * pair of regular and italic font assets.
 */
using UnityEngine;


namespace TMPro
{
    public interface ITextElement
    {
        Material sharedMaterial { get; }

        void Rebuild(UnityEngine.UI.CanvasUpdate update);

        int GetInstanceID();
    }


	[System.Serializable]
	public struct TMP_FontWeights
    {
        public TMP_FontAsset regularTypeface;
        public TMP_FontAsset italicTypeface;
    }
}
