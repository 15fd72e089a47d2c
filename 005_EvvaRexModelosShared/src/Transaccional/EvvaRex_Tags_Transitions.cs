/*
 * Holds three integer tag ids: a source, a target and an authorised-profile tag, each set through
 * the base model's SetProperty. No relation objects or checks are attached, so any pairing of ids
 * is accepted.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class EvvaRex_Tags_Transitions: BaseModel
	{
        
        private int _IdTagSource;
        public int IdTagSource
        { get { return _IdTagSource; } set { SetProperty(ref _IdTagSource, value); } }
        
        private int _IdTagtarget;
        public int IdTagtarget
        { get { return _IdTagtarget; } set { SetProperty(ref _IdTagtarget, value); } }
        
        private int _IdtagPerfilAutorizado;
        public int IdtagPerfilAutorizado
        { get { return _IdtagPerfilAutorizado; } set { SetProperty(ref _IdtagPerfilAutorizado, value); } }
    }
}
