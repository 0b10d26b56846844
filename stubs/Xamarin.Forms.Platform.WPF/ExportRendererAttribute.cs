// Stand-in for the platform's ExportRendererAttribute, which names the renderer of an element type.
using System;

namespace Xamarin.Forms.Platform.WPF
{
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}
