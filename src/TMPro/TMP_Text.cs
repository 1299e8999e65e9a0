using UnityEngine;
using System;
using UnityEngine.UI;
using System.Linq;


namespace TMPro
{   
    /// <summary>
    /// Object containing the information about a page of text.
    /// </summary>
    public struct TMP_PageInfo
    {
        /// <summary>
        /// Index of the first character of the given page.
        /// </summary>
        public int firstCharacterIndex;

        /// <summary>
        /// Index of the last character of the given page.
        /// </summary>
        public int lastCharacterIndex;

        /// <summary>
        /// Position from top of the Ascender line on the given page.
        /// </summary>
        public float ascender;

        /// <summary>
        /// Position from top of the Baseline on the given page.
        /// </summary>
        public float baseLine;

        /// <summary>
        /// Position from top of the Descender line on the given page.
        /// </summary>
        public float descender;
    }

    /// <summary>
    /// Object containing information about the Sprite elements used in the text rendering process.
    /// </summary>
    public struct TMP_SpriteInfo
    {
        /// <summary>
        /// Being a struct, instances are copied on assignment, so changes to a copy do not reach
        /// the stored element.
        /// </summary>
        public int spriteIndex;

        public int characterIndex;

        public int vertexIndex;
    }

    /// <summary>
    /// Chooses whether masking offsets are read as percentages or as pixels.
    /// </summary>
    public enum MaskingOffsetMode { Percentage, Pixel }
}
