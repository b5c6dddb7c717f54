/*
 * Handles a composite state's name, drawn in a band from the shape's top down to its separator, so
 * the band's height is the separator height. AdjustLocationSize resizes that band and the shape
 * together. SetText only stores the text, so the band is fitted to the text only through
 * AdjustLocationSize.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class CompositeStateTextSetter : LocationTextSetter
    {
        /// <summary>
        /// The same object as the base location, kept typed so the separator accessors need no
        /// cast.
        /// </summary>
        private LocationCompositeState locationCompositeState;

        public CompositeStateTextSetter( LocationCompositeState locationCompositeState )
            : base( locationCompositeState )
        {
            this.locationCompositeState = locationCompositeState;
        }

        public override void SetText( string text )
        {
            LocationCompositeState locationCompositeState = (LocationCompositeState)location;
            locationCompositeState.SetText( text );
        }

        /// <summary>
        /// The part below the separator keeps its height and the band takes the new text height;
        /// e.g. height 100, separator 20 and text 35 tall give max(100, 80+35)=115 and separator
        /// 35. The shape never gets shorter, though the separator can.
        /// </summary>
        public override void AdjustLocationSize( string originalText, string newText )
        {
            Rectangle oldRectangle = locationCompositeState.GetRectangle( );
            int oldSeparatorHeight = locationCompositeState.GetSeparatorHeight( );
            int originalHeight = oldRectangle.Height - oldSeparatorHeight;

            Size newSize = GetTextSizeWithWidthAndValidation( newText, oldRectangle.Width - 20 );

            int newHeight = Math.Max( oldRectangle.Height, originalHeight + newSize.Height);
            int newWidth = Math.Max( newSize.Width + 20, oldRectangle.Width);

            locationCompositeState.SetSeparatorHeight( newSize.Height );
            location.ResizeTo( new Size( newWidth, newHeight ) );
        }

        public override Rectangle GetTextRectangle( string text )
        {
            int x = location.GetRectangle( ).X;
            int y = location.GetRectangle( ).Y;
            int width = location.GetRectangle( ).Width;
            int separatorHeight = locationCompositeState.GetSeparatorHeight( );

            Size textSize = GetTextSizeWithWidthAndValidation( text, width - 20 );
            // Clamping to the band height and inner width keeps the text rectangle inside the
            // band. The band is inset 10 on each side and centres the text both ways.
            int regionHeight = Math.Min( textSize.Height, separatorHeight );
            int regionWidth = Math.Min( textSize.Width, width - 20 );

            Rectangle result = Util.GetAlignedPosition( new Rectangle( x + 10, y,
                                                                       width - 20, separatorHeight ),
                                                        new Size( regionWidth, regionHeight ),
                                                        Util.VerticalAlignment.Middle,
                                                        Util.HorizontalAlignment.Centre );
            return result;
        }

        public override string GetText( )
        {
            LocationCompositeState locationCompositeState = (LocationCompositeState)location;
            return locationCompositeState.GetText( );
        }
    }
}
