/*
 * Holds a numeric Id and a Nombre for one entry, with both setters going through
 * BaseModel.SetProperty. Id reads 0 until it is assigned, and Nombre reads null.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ParametrosEmpresa_ECommerceProviders : BaseModel
    {
        private int _Id;
        private string _Nombre;

        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        public string Nombre
        {
            get { return _Nombre; }
            set { SetProperty(ref _Nombre, value); }
        }
    }
}
