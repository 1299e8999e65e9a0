/*
 * Declares the option sets the text components use for tag units, tag value kinds, element kinds,
 * overflow handling, vertex order, texture mapping and caret side.
 */
using UnityEngine;
using UnityEngine.UI;


namespace TMPro
{
    public enum TagUnits { Pixels = 0, FontUnits = 1, Percentage = 2 }

    /// <summary>
    /// Each non-zero value is a distinct bit.
    /// </summary>
    public enum TagType { None = 0, NumericalValue = 1, StringValue = 2, ColorValue = 4}

    public enum TMP_TextElementType { Character, Sprite }

    public enum TextOverflowModes { Overflow, Ellipsis, Masking, Truncate, ScrollRect, Page }

    public enum VertexSortingOrder { Normal, Reverse, Depth }

    public enum TextRenderFlags { DontRender = 0x0, Render = 0xFF }

    public enum TextureMappingOptions { Character, Line, Paragraph, MatchAspect }

    public enum Compute_DistanceTransform_EventTypes { Processing, Completed }
    
    public enum CaretPosition { None, Left, Right }
}
