/*
 * Creates stereotypes by kind through one lazily created shared factory. It takes an ID from the
 * stereotype database, builds a Create or Destroy stereotype, and registers it there before
 * returning it.
 */
using System;

namespace BraroBex.BraroBex.Stereotypes
{
    class StereotypeFactory
    {
        private static StereotypeFactory factory;
        
      
  
        public static StereotypeFactory GetFactory()
        {
            if (factory == null)
            {
                factory = new StereotypeFactory();
            }
            return factory;
        }
        public Stereotype Factory(Stereotype.Type stereotypeType)
        {
            Stereotype stereotype;
            // PopStereotypeID is called before the kind is checked, so it runs even when the
            // default branch then throws.
            uint id = StereotypeDatabase.GetInstance().PopStereotypeID();
            switch ( stereotypeType )  
            {
                case Stereotype.Type.Create: { stereotype = new Create(id); break; }
                case Stereotype.Type.Destroy: { stereotype = new Destroy(id); break; }
                // Any kind other than Create or Destroy throws NotImplementedException, and
                // nothing is registered.
                default: { throw new NotImplementedException("no appropiate stereotype"); }
            }
            StereotypeDatabase.GetInstance().AddStereoType(stereotype);
            return stereotype;
        }
    }
}
