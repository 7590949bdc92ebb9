/*
 * Records where an element was rendered as a bottom and a height, plus two flags about repeating
 * on every page, all marked for XSerializable serialization. A Vector converts implicitly to a
 * Metric, so vector data can be stored wherever metrics are expected.
 */
using System;
using System.ComponentModel;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM.Wrappers
{
	public class Metric
    {
        [DefaultValue(null)]
        [XSerializable]
        public double RenderBottom { get; set; }

        [DefaultValue(null)]
        [XSerializable]
        public double RenderHeight { get; set; }

        [XSerializable]
        [DefaultValue(false)]
        public bool RepeatEveryPage { get; set; }
        
        [DefaultValue(false)]
        [XSerializable]
        public bool RenderedAsRepeated { get; set; }

        public Metric()
        {
            RenderBottom = 0.0;
            RenderHeight = 0;

            RepeatEveryPage = false;
            RenderedAsRepeated = false;
        }
        
        /// <summary>
        /// Both repeat flags keep their default of false here, as in the parameterless constructor.
        /// </summary>
        public Metric(double bottom, double height)
        {
            RenderBottom = bottom;
            RenderHeight = height;
        }

        public override string ToString()
        {
            return String.Format("btm:{0} hgt:{1}", RenderBottom, RenderHeight);
        }

        /// <summary>
        /// X becomes RenderBottom and Y becomes RenderHeight, so a vector (120, 30) prints as
        /// btm:120 hgt:30.
        /// </summary>
        public static implicit operator Metric(Vector vector)
        {
            return new Metric(vector.X, vector.Y);
        }
    }
}
