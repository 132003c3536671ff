/*
 * Base type whose subclasses read and process input files.
 */
namespace GARTALIO_BL
{
    public abstract class ClsIntegracionLectura
    {
        public abstract void LeerArchivos();
    }
}
