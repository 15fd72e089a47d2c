/*
 * Flat record joining an impuesto concepto and a transaction concepto with an integer module id.
 * It holds descriptions, a rate and a value, several account strings, and flags for sales,
 * purchases, fixed values and checks. Every setter goes through the inherited SetProperty, and no
 * member is computed from another, so the rate, value and fixed-value fields stay as loaded or
 * assigned. StrTipoBase matches the single member of Merlin_vw_ImpuestosTipoBase.
 */
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// 	/// EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_Impuestos_x_ConceptoModulo
	/// 	/// 
	/// </summary>
	public class Merlin_vw_Impuestos_x_ConceptoModulo : BaseModel
	{
	    

	    /// <summary>
	    /// Two decimal concepto ids are kept, this one and NumIdConcepto further down, and nothing
	    /// here ties one to the other.
	    /// </summary>
	    private decimal _NumIdConcepto_Impuesto;
	    public decimal NumIdConcepto_Impuesto 
	    { 
	    	
	    	get { return _NumIdConcepto_Impuesto; } 
	    	set { SetProperty(ref _NumIdConcepto_Impuesto, value); }
	    }

	    private string _StrDescripcionImpuesto;
	    public string StrDescripcionImpuesto 
	    { 
	    	
	    	get { return _StrDescripcionImpuesto; } 
	    	set { SetProperty(ref _StrDescripcionImpuesto, value); }
	    }

	    private bool _BitEsImpuesto;
	    public bool BitEsImpuesto 
	    { 
	    	
	    	get { return _BitEsImpuesto; } 
	    	set { SetProperty(ref _BitEsImpuesto, value); }
	    }

	    private bool _BitaplicaParaInterfase;
	    public bool BitaplicaParaInterfase 
	    { 
	    	
	    	get { return _BitaplicaParaInterfase; } 
	    	set { SetProperty(ref _BitaplicaParaInterfase, value); }
	    }

	    /// <summary>
	    /// Seven account members, from this one to StrCuentaContableDiferido, are plain strings;
	    /// none is validated here and each starts as null.
	    /// </summary>
	    private string _StrCuentaDestino;
	    public string StrCuentaDestino 
	    { 
	    	
	    	get { return _StrCuentaDestino; } 
	    	set { SetProperty(ref _StrCuentaDestino, value); }
	    }

	    /// <summary>
	    /// The class fixes no scale for the rate; decimal keeps a value like 0.195 exact, without
	    /// binary rounding.
	    /// </summary>
	    private decimal _NumTasaImpuesto;
	    public decimal NumTasaImpuesto 
	    { 
	    	
	    	get { return _NumTasaImpuesto; } 
	    	set { SetProperty(ref _NumTasaImpuesto, value); }
	    }

	    private decimal _NumIdConcepto;
	    public decimal NumIdConcepto 
	    { 
	    	
	    	get { return _NumIdConcepto; } 
	    	set { SetProperty(ref _NumIdConcepto, value); }
	    }

	    private string _StrDescripcionConcepto;
	    public string StrDescripcionConcepto 
	    { 
	    	
	    	get { return _StrDescripcionConcepto; } 
	    	set { SetProperty(ref _StrDescripcionConcepto, value); }
	    }

	    private string _StrCuentaDestinoGastos;
	    public string StrCuentaDestinoGastos 
	    { 
	    	
	    	get { return _StrCuentaDestinoGastos; } 
	    	set { SetProperty(ref _StrCuentaDestinoGastos, value); }
	    }

	    private string _StrCuentaDestinoInventario;
	    public string StrCuentaDestinoInventario 
	    { 
	    	
	    	get { return _StrCuentaDestinoInventario; } 
	    	set { SetProperty(ref _StrCuentaDestinoInventario, value); }
	    }

	    private string _StrCuentaDestinoDevoluciones;
	    public string StrCuentaDestinoDevoluciones 
	    { 
	    	
	    	get { return _StrCuentaDestinoDevoluciones; } 
	    	set { SetProperty(ref _StrCuentaDestinoDevoluciones, value); }
	    }

	    private string _StrCuentaDestinoCompras;
	    public string StrCuentaDestinoCompras 
	    { 
	    	
	    	get { return _StrCuentaDestinoCompras; } 
	    	set { SetProperty(ref _StrCuentaDestinoCompras, value); }
	    }

	    private string _StrCuentaDestinoComprasDevoluciones;
	    public string StrCuentaDestinoComprasDevoluciones 
	    { 
	    	
	    	get { return _StrCuentaDestinoComprasDevoluciones; } 
	    	set { SetProperty(ref _StrCuentaDestinoComprasDevoluciones, value); }
	    }

	    private string _StrCuentaContableDiferido;
	    public string StrCuentaContableDiferido 
	    { 
	    	
	    	get { return _StrCuentaContableDiferido; } 
	    	set { SetProperty(ref _StrCuentaContableDiferido, value); }
	    }

	    /// <summary>
	    /// BitImpuestoVentas and BitImpuestoCompras are independent bools, so both, one or neither
	    /// may be true; nothing here makes them exclusive.
	    /// </summary>
	    private bool _BitImpuestoVentas;
	    public bool BitImpuestoVentas 
	    { 
	    	
	    	get { return _BitImpuestoVentas; } 
	    	set { SetProperty(ref _BitImpuestoVentas, value); }
	    }

	    private bool _BitImpuestoCompras;
	    public bool BitImpuestoCompras 
	    { 
	    	
	    	get { return _BitImpuestoCompras; } 
	    	set { SetProperty(ref _BitImpuestoCompras, value); }
	    }

	    /// <summary>
	    /// The only int id in this class; the concepto ids are decimal.
	    /// </summary>
	    private int _IntIdModulo;
	    public int IntIdModulo 
	    { 
	    	
	    	get { return _IntIdModulo; } 
	    	set { SetProperty(ref _IntIdModulo, value); }
	    }

	    /// <summary>
	    /// Stored alongside NumTasaImpuesto and not derived from it here, so a rate of 19 and a
	    /// value of 0 can coexist until a caller computes one from the other.
	    /// </summary>
	    private decimal _NumValorImpuesto;
	    public decimal NumValorImpuesto 
	    { 
	    	
	    	get { return _NumValorImpuesto; } 
	    	set { SetProperty(ref _NumValorImpuesto, value); }
	    }

	    private string _StrTipoBase;
	    public string StrTipoBase 
	    { 
	    	
	    	get { return _StrTipoBase; } 
	    	set { SetProperty(ref _StrTipoBase, value); }
	    }

	    /// <summary>
	    /// BitTieneValorFijo and BitValorFijoParteDelPrecio are separate bools; nothing stops the
	    /// second being true while the first is false.
	    /// </summary>
	    private bool _BitTieneValorFijo;
	    public bool BitTieneValorFijo 
	    { 
	    	
	    	get { return _BitTieneValorFijo; } 
	    	set { SetProperty(ref _BitTieneValorFijo, value); }
	    }

	    private bool _BitValorFijoParteDelPrecio;
	    public bool BitValorFijoParteDelPrecio 
	    { 
	    	
	    	get { return _BitValorFijoParteDelPrecio; } 
	    	set { SetProperty(ref _BitValorFijoParteDelPrecio, value); }
	    }

	    /// <summary>
	    /// Both NoVerificar flags default to false on a new instance, and each is set
	    /// independently.
	    /// </summary>
	    private bool _BitNoVerificarImpuestosTercero;
	    public bool BitNoVerificarImpuestosTercero 
	    { 
	    	
	    	get { return _BitNoVerificarImpuestosTercero; } 
	    	set { SetProperty(ref _BitNoVerificarImpuestosTercero, value); }
	    }

	    private bool _BitNoVerificarImpuestosConceptoTrans;
	    public bool BitNoVerificarImpuestosConceptoTrans 
	    { 
	    	
	    	get { return _BitNoVerificarImpuestosConceptoTrans; } 
	    	set { SetProperty(ref _BitNoVerificarImpuestosConceptoTrans, value); }
	    }

	    /// <summary>
	    /// These last two are int while the other rates and values are decimal, so a fraction such
	    /// as 2.5 cannot be held and needs a cast that truncates it to 2.
	    /// </summary>
	    private int _NumTasaConBaseAIU;
	    public int NumTasaConBaseAIU 
	    { 
	    	
	    	get { return _NumTasaConBaseAIU; } 
	    	set { SetProperty(ref _NumTasaConBaseAIU, value); }
	    }

	    private int _NumValorImpuestoFijo;
	    public int NumValorImpuestoFijo 
	    { 
	    	
	    	get { return _NumValorImpuestoFijo; } 
	    	set { SetProperty(ref _NumValorImpuestoFijo, value); }
	    }
	}
}
