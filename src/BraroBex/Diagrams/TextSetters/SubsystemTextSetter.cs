/*
 * Keeps a subsystem shape large enough for its text and computes the rectangle the text is drawn
 * in, reading and writing the text through LocationSubsystem. The text box lies under a top strip
 * one font height tall and spans the width less X_MARGIN, centred. The text sits against the box's
 * top edge.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams.TextSetters
{
    class SubsystemTextSetter : LocationTextSetter
    {
        private static readonly int X_MARGIN = 20;
        private static readonly int Y_MARGIN = 5;

        public SubsystemTextSetter( LocationSubsystem location ) : base( location )
        {
        }

        /// <summary>
        /// Each dimension is the larger of the needed and current size, so this can only enlarge
        /// the shape; e.g. 80x30 with font height 12 and text measuring 60x10 gives max(80,80)=80
        /// by max(27,30)=30, leaving it unchanged.
        /// </summary>
        public override void AdjustLocationSize( string originalText, string newText )
        {
            Rectangle oldRectangle = location.GetRectangle( );
            Size newSize = Util.GetTextSizeWithWidth( newText, oldRectangle.Width - X_MARGIN );
            int newWidth = Math.Max( newSize.Width + X_MARGIN, oldRectangle.Width );
            int fontHeight = BraroBexProperties.GetInstance( ).GetFont( ).Height;
            int newHeight = Math.Max( newSize.Height + fontHeight + Y_MARGIN, oldRectangle.Height ); 
            location.ResizeTo( new Size( newWidth, newHeight ) );
        }

        public override Rectangle GetTextRectangle( String text )
        {
            int x = location.GetRectangle( ).X;
            int y = location.GetRectangle( ).Y;
            int width = location.GetRectangle( ).Width;
            int height = location.GetRectangle( ).Height;

            int fontHeight = BraroBexProperties.GetInstance( ).GetFont( ).Height;

            Rectangle containingArea = new Rectangle( x + X_MARGIN / 2, y + fontHeight, 
                        width - X_MARGIN, height - fontHeight );

            Rectangle alignedArea = Util.GetAlignedPosition( containingArea, 
                            GetTextSizeWithWidthAndValidation( text, width - X_MARGIN ),
                            Util.VerticalAlignment.Top, Util.HorizontalAlignment.Centre );

            return alignedArea;
        }

        public override void SetText( string text )
        {
            // GetText is evaluated before SetText, so the resize sees the previous text and the
            // shape is sized before the new text is in place.
            AdjustLocationSize( GetText( ), text );
            LocationSubsystem locationSubsystem = (LocationSubsystem)location;
            locationSubsystem.SetText( text );
        }

        public override string GetText( )
        {
            LocationSubsystem locationSubsystem = (LocationSubsystem)location;
            return locationSubsystem.GetText( );
        }
    }
}
