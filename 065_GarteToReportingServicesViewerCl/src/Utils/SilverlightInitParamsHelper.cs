/*
 * Parses the init-parameter string into ServiceUrl and DebugMode, rejecting malformed input with
 * ArgumentException. All parsing happens in the constructor, so a constructed instance has already
 * checked its whole input.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.Client.Utils
{
    public class SilverlightInitParamsHelper
    {
        public SilverlightInitParamsHelper( string initParams )
        {
            ParseInitParams( initParams );
        }

        public string ServiceUrl { get; set; }
        public DebugModeEnum DebugMode { get; set; }

        private void ParseInitParams( string initParams )
        {
            // Every ';'-separated segment must be a name=value pair. "serviceurl=x;debugmode=y"
            // gives two pairs, while a trailing ';' leaves an empty segment, which throws.
            string[] commands = initParams.Split( new [] { ';' } );
            if ( commands.Length == 0 )
                throw new ArgumentException( "SilverlightInitParamsHelper::ParseInitParams( initParams )" );

            for ( int i = 0; i < commands.Length; i++ )
                ParseParameter( commands[i].Split( new [] { '=' } ) );
        }

        private void ParseParameter( string[] vals )
        {
            if ( vals.Length != 2 )
                throw new ArgumentException( "SilverlightInitParamsHelper::ParseInitParams( initParams )" );

            // Names are trimmed and lowercased, so " DebugMode" matches. The value is kept as
            // written, and a segment containing a second '=' splits into three parts and throws.
            string valName = vals[0].Trim().ToLower();
            if ( valName == "serviceurl" )
            {
                ServiceUrl = vals[1];
            }
            else if ( valName == "debugmode" )
            {
                DebugMode = ParseDebugModeValue( vals[1] );
            }
            else
            {
                throw new ArgumentException( "SilverlightInitParamsHelper::ParseInitParams( initParams ), Unknown parameter name" );
            }
        }

        /// <summary>
        /// Enum.Parse ignores case here. Any failure, including an unknown name, is rethrown as
        /// ArgumentException.
        /// </summary>
        private DebugModeEnum ParseDebugModeValue( string val )
        {
            try
            {
                return ( DebugModeEnum ) Enum.Parse( typeof ( DebugModeEnum ), val, true );
            }
            catch
            {
                throw new ArgumentException( "SilverlightInitParamsHelper::ParseInitParams( initParams ), Unknown debug mode value" );
            }
        }
    }
}
