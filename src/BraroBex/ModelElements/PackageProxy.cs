/*
 * Holds only a package's ID and fetches the package from ModelElementDatabase.GetInstance() on
 * every Name get or set. So Name, shown in the property grid under Core, reads and writes the live
 * package.
 */
using System;
using System.ComponentModel;

namespace BraroBex.BraroBex.ModelElements
{
    [Serializable( )]
    public class PackageProxy
    {
        private uint package_id;

        public PackageProxy( Package package )
        {
            package_id = package.GetID( );
        }

        private Package GetPackage( )
        {
            return (Package)ModelElementDatabase.GetInstance( ).GetModelElementByID( package_id );
        }

        [Description( "Name of package" ),
        Browsable( true ), Category( "Core" )]
        public string Name
        {
            get { return GetPackage( ).GetName( ); }
            set { GetPackage( ).SetName( value ); }
        }
    }
}
