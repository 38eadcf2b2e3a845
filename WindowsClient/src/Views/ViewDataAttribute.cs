/*
 * Marker attribute with no members; only its presence carries meaning.
 */
using System;

namespace WindowsClient.Presentation.Views
{
    public class ViewDataAttribute : Attribute
    {
        public ViewDataAttribute()
        {
        }
    }
}
