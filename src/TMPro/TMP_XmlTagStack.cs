/*
 * Plain structs record where a parsed tag or attribute sits in the source text, along with its
 * hash codes, next to the masking modes.
 */
using UnityEngine;


namespace TMPro
{
    /// <summary>
    /// Structure to hold the information about tags and attributes
    /// </summary>
    public struct TagAttribute
    {
        public int startIndex;
        public int length;
        public int hashCode;
    }
    
    public struct XML_TagAttribute
    {
        public int nameHashCode;
        /// <summary>
        /// Records whether the value was numeric, string or colour.
        /// </summary>
        public TagType valueType;
        public int valueStartIndex;
        public int valueDecimalIndex;
        public int valueLength;
        public int valueHashCode;
    }
    
    public enum MaskingTypes
    {
        MaskOff,
        MaskHard,
        MaskSoft
    }
}
