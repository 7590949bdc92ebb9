/*
 * Holds a saved layout and style sheet for a DataCube and moves them in both directions. Update
 * captures the cube's current dimensions, facts, inactive fields, headers and footers, its style
 * sheet, or both, according to an UpdateMode flag set. UpdateDataCube writes whatever was captured
 * back onto a cube. Both properties are marked XSerializable and default to null, and a null part
 * is what tells UpdateDataCube to leave that part of the cube alone.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using GarteTo.Framework;
using GarteTo.Framework.Serialization;

namespace GarteTo.Olap
{
    [ExcludeDocumentation]
    public class DataCubeSettings
    {
        private DataCubeLayout dataCubeLayout;
        private StyleSheet styleSheet;

        [XSerializable]
        [DefaultValue(null)]
        public DataCubeLayout DataCubeLayout
        {
            get 
            { 
                return dataCubeLayout; 
            }
            set 
            { 
                dataCubeLayout = value; 
            }
        }

        [XSerializable]
        [DefaultValue(null)]
        public StyleSheet StyleSheet
        {
            get 
            { 
                return styleSheet; 
            }
            set 
            { 
                styleSheet = value; 
            }
        }

        /// <summary>
        /// Field collections are merged through their Update methods, while headers and footers are
        /// overwritten; the style sheet is replaced only when one was captured.
        /// </summary>
        public void UpdateDataCube(DataCube dataCube)
        {
            if (this.DataCubeLayout != null)
            {
                dataCube.Facts.Update(this.DataCubeLayout.Facts);
                dataCube.XDimensions.Update(this.DataCubeLayout.XDimensions);
                dataCube.YDimensions.Update(this.DataCubeLayout.YDimensions);
                dataCube.InactiveFields.Update(this.DataCubeLayout.InactiveFields);
                dataCube.Footer = this.DataCubeLayout.Footer;
                dataCube.Header = this.DataCubeLayout.Header;
                dataCube.PageFooter = this.DataCubeLayout.PageFooter;
                dataCube.PageHeader = this.DataCubeLayout.PageHeader;
            }
            if (this.StyleSheet != null)
            {
                dataCube.StyleSheet = this.StyleSheet;
            }
        }


        public void Update(DataCube dataCube, UpdateMode updateMode)
        {
            // Both parts are cleared first, so a part not named in updateMode ends up null and is
            // skipped by a later UpdateDataCube.
            this.DataCubeLayout = null;
            this.StyleSheet = null;


            if ((updateMode & UpdateMode.Layout) == UpdateMode.Layout)
            {
                this.DataCubeLayout = new DataCubeLayout();
                this.DataCubeLayout.XDimensions = dataCube.XDimensions;
                this.DataCubeLayout.YDimensions = dataCube.YDimensions;
                this.DataCubeLayout.Facts = dataCube.Facts;
                this.DataCubeLayout.InactiveFields = dataCube.InactiveFields;
                this.DataCubeLayout.Footer = dataCube.Footer;
                this.DataCubeLayout.Header = dataCube.Header;
                this.DataCubeLayout.PageFooter = dataCube.PageFooter;
                this.DataCubeLayout.PageHeader = dataCube.PageHeader;
            }

            if ((updateMode & UpdateMode.StyleSheet) == UpdateMode.StyleSheet)
            {
                this.StyleSheet = dataCube.StyleSheet;
            }
        }

        /// <summary>
        /// Flag set in which Both equals StyleSheet | Layout, so Update(cube, Both) captures both
        /// parts.
        /// </summary>
        [ExcludeDocumentation]
        [Flags]
        public enum UpdateMode
        {
            StyleSheet = 0x01,
            Layout = 0x02,
            Both = 0x03
        }
    }
}
