/*
 * Holds the application's preferences in one lazily created shared instance: zoom, colours,
 * guideline settings, text alignment, splitter positions, display and print quality, and a
 * username and key. SetDefault resets the display and layout values, and the private constructor
 * calls it before starting username and key empty. SerializeObjectTo writes fifteen values in a
 * fixed order with BinaryFormatter. DeserializeObjectFrom reads them back in that same order
 * through PreferenceBinder, which resolves type names only against a short list and throws for any
 * other name. HasValidKey compares the stored key with an MD5 digest derived from the username.
 */
using System;
using System.Text;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

namespace BraroBex.BraroBex
{
    class BraroBexProperties
    {
        /// <summary>
        /// Equals the last entry of ZOOM_RATIO_ARRAY, but SetZoomRatio does not clamp to it.
        /// </summary>
        public static readonly float MAX_ZOOM_RATIO = 8;
        /// <summary>
        /// Preset zoom steps in ascending order, from 10% to 800%. The 1.00 step is the zoom
        /// SetDefault uses.
        /// </summary>
        public static readonly float[] ZOOM_RATIO_ARRAY = { 0.10f, 0.25f, 0.50f, 0.75f, 1.00f, 1.25f, 1.50f, 2f, 4f, 8f };

        /// <summary>
        /// Created on the first GetInstance call and shared by every later caller.
        /// </summary>
        private static BraroBexProperties instance;

        private float zoomRatio;

        private Color textColor;

        private Color lineColor;

        private Color backgroundColor;

        private bool guidelineIsShowed;

        private bool isSnappedToGuideline;

        /// <summary>
        /// Guideline spacing. SetDefault sets it to 20, and nothing here checks that it is
        /// positive.
        /// </summary>
        private int guidelineUnit;

        private Util.VerticalAlignment verticalAlignment;

        private Util.HorizontalAlignment horizontalAlignment;

        private int verticalSplitterDistance;

        private int horizontalSplitterDistance;

        private Util.GraphicsQuality displayQuality;

        private Util.GraphicsQuality printQuality;

        private string username;

        private string key;

        /// <summary>
        /// Status text is held only in memory: it is neither serialized nor reset by SetDefault.
        /// </summary>
        private string status;

        /// <summary>
        /// Limits which types a type name in the preference stream may be turned into during
        /// DeserializeObjectFrom.
        /// </summary>
        private sealed class PreferenceBinder : SerializationBinder
        {
            private static readonly Type[] allowedTypes = { typeof(float), typeof(int), typeof(bool), typeof(string), typeof(Color), typeof(Util.VerticalAlignment), typeof(Util.HorizontalAlignment), typeof(Util.GraphicsQuality) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Compares only the full type name. The assembly name passed in is ignored, so a
                // match binds to the type as loaded here.
                foreach (Type allowedType in allowedTypes)
                {
                    if (allowedType.FullName == typeName)
                    {
                        return allowedType;
                    }
                }
                // Any other type aborts the read. DeserializeObjectFrom catches this and resets to
                // defaults.
                throw new SerializationException("Unexpected type in preference file: " + typeName);
            }
        }

        public static BraroBexProperties GetInstance()
        {
            if (instance == null)
            {
                instance = new BraroBexProperties();
            }
            return instance;
        }
       
        /// <summary>
        /// Restores display and layout settings only. Username, key and status keep their values,
        /// so a reset after a failed load keeps whatever credentials were already held or partly
        /// read.
        /// </summary>
        public void SetDefault()
        {

            zoomRatio = 1;
            textColor = Color.Black;
            lineColor = Color.FromArgb(255, 0, 0);
            backgroundColor = Color.FromArgb(255, 255, 128);
            guidelineIsShowed = true;
            isSnappedToGuideline = true;
            guidelineUnit = 20;

            verticalAlignment = Util.VerticalAlignment.Middle;
            horizontalAlignment = Util.HorizontalAlignment.Centre;
            verticalSplitterDistance = 300;
            horizontalSplitterDistance = 300;

            displayQuality = Util.GraphicsQuality.Normal;
            printQuality = Util.GraphicsQuality.Best;
        }
        /// <summary>
        /// Private, so all access goes through GetInstance.
        /// </summary>
        private BraroBexProperties()
        {
            SetDefault();

            username = "";
            key = "";
            
        }
        /// <summary>
        /// Scales the 16-pixel base size by the current zoom. For example, zoom 1.5 gives a
        /// 24-pixel font.
        /// </summary>
        public Font GetFontWithZoomRatio()
        {
            return new Font("Times New Roman", 16f * zoomRatio, GraphicsUnit.Pixel);
        }
        public Font GetFont()
        {
            return new Font("Times New Roman", 16f, GraphicsUnit.Pixel);
        }
        public Font GetUIFont()
        {
            return new Font("Times New Roman", 12f, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Divides 100 by the DPI of a Graphics made on a 1x1 bitmap, turning pixels into
        /// hundredths of an inch. At 96 DPI each ratio is 100/96, about 1.042.
        /// </summary>
        public void GetScreenToPrintRatio( out float xRatio, out float yRatio )
        {
            Bitmap bitmap = new Bitmap(1, 1);
            Graphics graphics = Graphics.FromImage(bitmap);
            xRatio = 100f/graphics.DpiX;
            yRatio = 100f/graphics.DpiY;
        }
        public float GetZoomRatio()
        {
            return zoomRatio;
        }
        /// <summary>
        /// Stored as given, with no check against MAX_ZOOM_RATIO or the preset steps.
        /// </summary>
        public void SetZoomRatio(float zoomRatio)
        {
            this.zoomRatio = zoomRatio;
        }
        public Color GetLineColor()
        {
            return lineColor;
        }
        public void SetLineColor(Color color)
        {
            lineColor = color;
        }
        public Color GetTextColor()
        {
            return textColor;
        }
        public void SetTextColor(Color color)
        {
            textColor = color;
        }
        public Color GetBackgroundColor()
        {
            return backgroundColor;
        }
        public void SetBackgroundColor(Color color)
        {
            backgroundColor = color;
        }
        public bool GetGuidelineIsShowed()
        {
            return guidelineIsShowed;
        }
        public void SetGuidelineIsShowed(bool guidelineIsShowed)
        {
            this.guidelineIsShowed = guidelineIsShowed;
        }
        public void SetGuidelineUnit(int guidelineUnit)
        {
            this.guidelineUnit = guidelineUnit;
        }
        public int GetGuidelineUnit()
        {
            return guidelineUnit;
        }
        public void SetLocationVerticalAlignment(Util.VerticalAlignment verticalAlignment)
        {
            this.verticalAlignment = verticalAlignment;
        }
        public Util.VerticalAlignment GetLocationVerticalAlignment()
        {
            return verticalAlignment;
        }
        public void SetLocationHorizontalAlignment(Util.HorizontalAlignment horizontalAlignment)
        {
            this.horizontalAlignment = horizontalAlignment;
        }
        public Util.HorizontalAlignment GetLocationHorizontalAlignment()
        {
            return horizontalAlignment;
        }
        public void SetIsSnappedToGuideline(bool isSnappedToGuideline)
        {
            this.isSnappedToGuideline = isSnappedToGuideline;
        }
        public bool GetIsSnappedToGuideline()
        {
            return isSnappedToGuideline;
        }
        /// <summary>
        /// This write order is the file format, and DeserializeObjectFrom reads in exactly this
        /// sequence. A field added, removed or moved must change both methods together, and files
        /// written before such a change will fail to load.
        /// </summary>
        public void SerializeObjectTo(FileStream targetFile)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(targetFile, zoomRatio);
            formatter.Serialize(targetFile, textColor);
            formatter.Serialize(targetFile, lineColor);
            formatter.Serialize(targetFile, backgroundColor);
            formatter.Serialize(targetFile, guidelineUnit);
           
            formatter.Serialize(targetFile, guidelineIsShowed);
            formatter.Serialize(targetFile, isSnappedToGuideline);
            formatter.Serialize(targetFile, verticalAlignment);
            formatter.Serialize(targetFile, horizontalAlignment);
            
            formatter.Serialize(targetFile, verticalSplitterDistance);
            formatter.Serialize(targetFile, horizontalSplitterDistance);

            formatter.Serialize(targetFile, displayQuality);
            formatter.Serialize(targetFile, printQuality);

            formatter.Serialize(targetFile, username);
            formatter.Serialize(targetFile, key);
        }
        /// <summary>
        /// Returns false after creating a missing file with the current values. Returns true after
        /// a full read, and throws on a malformed file.
        /// </summary>
        public bool DeserializeObjectFrom(string filename)
        {
            if (!File.Exists(filename))
            {
                // When no file exists yet, the current values are written so that a later call
                // finds one.
                FileStream fileStream = File.Create(filename);
                SerializeObjectTo(fileStream);
                fileStream.Close();
                return false;
            }
            FileStream targetFile = File.Open(filename, FileMode.Open);
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // Every type name met while reading is resolved through PreferenceBinder.
                formatter.Binder = new PreferenceBinder();
                // Each cast must match the type written at the same position. A mismatch throws
                // InvalidCastException, which the catch below handles like any other read error.
                zoomRatio = (float)formatter.Deserialize(targetFile);
                textColor = (Color)formatter.Deserialize(targetFile);
                lineColor = (Color)formatter.Deserialize(targetFile);
                backgroundColor = (Color)formatter.Deserialize(targetFile);
                guidelineUnit = (int)formatter.Deserialize(targetFile);
                
                guidelineIsShowed = (bool)formatter.Deserialize(targetFile);
                isSnappedToGuideline = (bool)formatter.Deserialize(targetFile);
                verticalAlignment = (Util.VerticalAlignment)formatter.Deserialize(targetFile);
                horizontalAlignment = (Util.HorizontalAlignment)formatter.Deserialize(targetFile);

                verticalSplitterDistance = (int)formatter.Deserialize(targetFile);
                horizontalSplitterDistance = (int)formatter.Deserialize(targetFile);

                displayQuality = (Util.GraphicsQuality)formatter.Deserialize(targetFile);
                printQuality = (Util.GraphicsQuality)formatter.Deserialize(targetFile);

                username = (string)formatter.Deserialize(targetFile);
                key = (string)formatter.Deserialize(targetFile);
            }
            catch (Exception)
            {
              
                // The display settings are reset before throwing, so they are not left as a mix of
                // loaded and earlier values.
                SetDefault();
                // The caller receives the application's preference-file exception, not the
                // original one.
                throw Exceptions.GetInstance().GetException(Exceptions.Type.InvalidFileForBraroBexPreference);
               
            }
            finally
            {
                // Runs on both success and failure, so the file is closed before any exception
                // propagates.
                targetFile.Close();
            }
            return true;  
        }

        public String GetStatusText()
        {
            return status;
        }

        public void SetStatusText(String status)
        {
            this.status = status;
        }



        public int GetVerticalSplitterDistance()
        {
            return verticalSplitterDistance;
        }
        public void SetVerticalSplitterDistance(int distance)
        {
            verticalSplitterDistance = distance;
        }
        public int GetHorizontalSplitterDistance()
        {
            return horizontalSplitterDistance;
        }
        public void SetHorizontalSplitterDistance(int distance)
        {
            horizontalSplitterDistance = distance;
        }

        public Util.GraphicsQuality GetDisplayQuality()
        {
            return displayQuality;
        }
        public void SetDisplayQuality(Util.GraphicsQuality displayQuality)
        {
            this.displayQuality = displayQuality;
        }
        public Util.GraphicsQuality GetPrintQuality()
        {
            return printQuality;
        }
        public void SetPrintQuality(Util.GraphicsQuality printQuality)
        {
            this.printQuality = printQuality;
        }
        /// <summary>
        /// Appends a fixed phrase to the username and hashes its bytes with MD5. The 16-byte digest
        /// is formatted as uppercase hex pairs joined by hyphens, 47 characters in all.
        /// </summary>
        private string ComputeKey( string username)
        {
            username = username + "World class quality UML authoring tool!";
            byte[] txt;
            byte[] keyAry; 
            MD5 md5Hasher = new MD5CryptoServiceProvider();
            // Encoding.Default depends on the platform, so a non-ASCII username may hash
            // differently elsewhere.
            txt = System.Text.Encoding.Default.GetBytes(username);
            keyAry = md5Hasher.ComputeHash(txt);
            return BitConverter.ToString(keyAry);
        }
        

        /// <summary>
        /// True only when the stored key exactly equals the digest of the stored username, matching
        /// case and hyphens.
        /// </summary>
        public bool HasValidKey()
        {
            return (this.ComputeKey(username) == key);
        }

        public void SetUsername(string username)
        {
            this.username = username;
        }

        public void SetKey(string key)
        {
            this.key = key;
        }

        public string GetUsername()
        {
            return username;
        }

        public string GetKey()
        {
            return key;
        }

        
    }
}
