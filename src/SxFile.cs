/*
 * Abstract base for a file on disk: it stores the file's absolute path and asks the shared SxCom
 * for information about it. Both constructors resolve the path, send it in a ;JVFILE script and
 * keep the result of getInfFile in _inf; getInf repeats that query later and replaces _inf. The
 * path travels as eight fields of at most 32 characters each, so paths longer than 256 characters
 * are rejected with code 26. The name helpers work only on the stored string through
 * System.IO.Path and send nothing.
 */
using System;
using System.IO;
using System.Globalization;

namespace sxnet
{
    /**
     * <summary>File document</summary>
     */
    public abstract class SxFile
    {
        /// <summary>
        /// fname holds the result of Path.GetFullPath and is set by the constructors.
        /// </summary>
        internal string fname;
        /// <summary>
        /// _inf holds the last result of the JVFILE query, and getInf replaces it each time it
        /// runs.
        /// </summary>
        internal SxInfFile _inf;

        /**
         * <summary>Creates a new SxFile object</summary>
         */
        public SxFile( string fullpath )
        {
            try
            {
                // GetFullPath resolves a relative path against the current directory, so the later
                // helpers work on an absolute path.
                fname = Path.GetFullPath( fullpath );
                SxCom sxcom = SxSys.getSxCom();
                if (fname == "")
                {
                    throw SxException.createException( 7 );
                }

                string[] command = new string[10];
                string[] op = new string[8];
                int len = fname.Length;
                int i = len;
                // Splits the path into eight pieces of up to 32 characters each and pads with
                // empty strings. A 70-character path gives pieces of 32, 32 and 6 characters and
                // five empty ones. A path over 256 characters fills all eight pieces and is then
                // rejected below.
                for (int f = 0; f < 8; f++)
                {
                    if (i > 32)
                    {
                        op[f] = fname.Substring( f * 32, 32 );
                        i -= 32;
                    }
                    else if (i > 0)
                    {
                        op[f] = fname.Substring( f * 32, i );
                        i = 0;
                    }
                    else
                    {
                        op[f] = "";
                    }
                }
                // The length check comes after splitting, but still before exec, so an over-long
                // path never reaches a command.
                if (len > 256)
                {
                    throw SxException.createException( 26 );
                }

                command[0] = ";JVFILE";
                for (int j = 0; j < 8; j++)
                {
                    // Each piece is wrapped as /piece / with every slash inside doubled, since /
                    // also marks the field bounds; empty pieces become / /.
                    command[j + 1] = string.Format( CultureInfo.InvariantCulture, "/{0} /", op[j].Replace( "/", "//" ) );
                }
                command[9] = ";@JVEND";
                sxcom.exec( command, true );

                // _inf is taken from SxCom only after exec has run the script.
                _inf = sxcom.getInfFile();
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }

        /**
         * <summary>Creates a new SxFile object</summary>
         */
        public SxFile( string dir, string fname )
        {
            try
            {
                // Path.Combine joins the two parts and drops dir if the name is already rooted.
                // The parameter fname hides the field, so the field is written as this.fname; the
                // steps below match the single-path constructor.
                string path = Path.Combine( dir, fname );
                this.fname = Path.GetFullPath( path );
                SxCom sxcom = SxSys.getSxCom();
                if (this.fname == "")
                {
                    throw SxException.createException( 7 );
                }

                string[] command = new string[10];
                string[] op = new string[8];
                int len = this.fname.Length;
                int i = len;
                for (int f = 0; f < 8; f++)
                {
                    if (i > 32)
                    {
                        op[f] = this.fname.Substring( f * 32, 32 );
                        i -= 32;
                    }
                    else if (i > 0)
                    {
                        op[f] = this.fname.Substring( f * 32, i );
                        i = 0;
                    }
                    else
                    {
                        op[f] = "";
                    }
                }
                if (len > 256)
                {
                    throw SxException.createException( 26 );
                }

                command[0] = ";JVFILE";
                for (int j = 0; j < 8; j++)
                {
                    command[j + 1] = string.Format( CultureInfo.InvariantCulture, "/{0} /", op[j].Replace( "/", "//" ) );
                }
                command[9] = ";@JVEND";
                sxcom.exec( command, true );

                _inf = sxcom.getInfFile();
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }

        /**
         * <summary>Get FullPath</summary>
         */
        public string getFullPath()
        {
            return ( fname );
        }

        /**
         * <summary>Get dir name path</summary>
         */
        public string getDir()
        {
            // A directory ending in a drive colon, such as C:, gets a trailing backslash so that
            // it reads as the drive root C:\.
            string dir = Path.GetDirectoryName( fname );
            if (dir != "" && dir.Substring( dir.Length - 1, 1 ) == ":")
            {
                dir += @"\";
            }
            return ( dir );
        }

        /**
         * <summary>Get file name</summary>
         */
        public string getFileName()
        {
            return ( Path.GetFileName( fname ) );
        }

        /**
         * <summary>Get file name without extension</summary>
         */
        public string getFileNameNoExt()
        {
            return ( Path.GetFileNameWithoutExtension( fname ) );
        }

        /**
         * <summary> Get extension name</summary>
         */
        public string getExtension()
        {
            return ( Path.GetExtension( fname ) );
        }

        /// <summary>
        /// Runs the same JVFILE query as the constructors on the stored fname and replaces _inf. It
        /// returns a new SxInfFile built from _inf, so the caller gets a different object from the
        /// field.
        /// </summary>
        public SxInfFile getInf()
        {
            try
            {
                SxCom sxcom = SxSys.getSxCom();

                string[] command = new string[10];
                string[] op = new string[8];
                int len = fname.Length;
                int i = len;
                for (int f = 0; f < 8; f++)
                {
                    if (i > 32)
                    {
                        op[f] = fname.Substring( f * 32, 32 );
                        i -= 32;
                    }
                    else if (i > 0)
                    {
                        op[f] = fname.Substring( f * 32, i );
                        i = 0;
                    }
                    else
                    {
                        op[f] = "";
                    }
                }
                if (len > 256)
                {
                    throw SxException.createException( 26 );
                }

                command[0] = ";JVFILE";
                for (int j = 0; j < 8; j++)
                {
                    command[j + 1] = string.Format( CultureInfo.InvariantCulture, "/{0} /", op[j].Replace( "/", "//" ) );
                }
                command[9] = ";@JVEND";
                sxcom.exec( command, true );

                _inf = sxcom.getInfFile();
                return ( new SxInfFile( _inf ) );
            }
            catch (SxException ex)
            {
                SxException.writeLog( ex );
                throw ex;
            }
            catch (Exception ex2)
            {
                SxException.writeLog( ex2 );
                throw ex2;
            }
        }


    }
}
