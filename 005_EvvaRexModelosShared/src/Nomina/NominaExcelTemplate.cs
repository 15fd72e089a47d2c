using System;

namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// Clase para manejo en formatos de archivos de excel.
    /// </summary>
    public class NominaExcelTemplate
    {
        /// <summary>
        /// Row number within the spreadsheet import; it carries no meaning for the payroll itself.
        /// </summary>
        public int Item { get; set; }

        /// <summary>
        /// Sexo del empleado.
        /// </summary>
        public string Genero { get; set; }

        /// <summary>
        /// Código correspondiente al tipo de identificación del empleado.
        /// </summary>
        public string TipoIdentificacion { get; set; }

        /// <summary>
        /// Número de identificación del empleado.
        /// </summary>
        public string NumeroIdentificacion { get; set; }

        /// <summary>
        /// Primer nombre del empleado.
        /// </summary>
        public string PrimerNombre { get; set; }

        /// <summary>
        /// Segundo nombre del empleado.
        /// </summary>
        public string SegundoNombre { get; set; }

        /// <summary>
        /// Primer apellido del empleado.
        /// </summary>
        public string PrimerApellido { get; set; }

        /// <summary>
        /// Último apellido del empleado.
        /// </summary>
        public string SegundoApellido { get; set; }

        /// <summary>
        /// Código correspondiente al tipo de trabajador del empleado.
        /// </summary>
        public string TipoTrabajador { get; set; }

        /// <summary>
        /// Código correspondiente al subtipo de trabajador del empleado.
        /// </summary>
        public string SubtipoTrabajador { get; set; }

        /// <summary>
        /// Campo que indica si el empleado es de alto riesgo en la pensión.
        /// </summary>
        public bool AltoRiesgoPension { get; set; }

        /// <summary>
        /// Código del lugar de trabajo principal del trabajador o del que realiza mayor parte del tiempo de su trabajo.
        /// </summary>
        public string CodigoLugarTrabajo { get; set; }

        /// <summary>
        /// Dirección de residencia del trabajador.
        /// </summary>
        public string DireccionVivienda { get; set; }

        /// <summary>
        /// Tipo de contrato de trabajo que vincula al empleador con el trabajador para ese periodo de nómina. 
        /// </summary>
        public string TipoContrato { get; set; }

        /// <summary>
        /// Indicador de si el contrato de trabajo se rige por la ley del salario integral.
        /// </summary>
        public bool SalarioIntegral { get; set; }

        /// <summary>
        /// Fecha en la que el empleado registra su ingreso en la Empresa.
        /// </summary>
        public DateTime FechaIngreso { get; set; }

        /// <summary>
        /// Fecha en la que el empleado registra su egreso en la Empresa (cuando aplique).
        /// </summary>
        public DateTime? FechaRetiro { get; set; }

        /// <summary>
        /// Salario básico del trabajador que vincula al empleador con el trabajador para ese periodo de nómina.
        /// </summary>
        public decimal SalBasico { get; set; }

        /// <summary>
        /// Promedio de horas laboradas.
        /// </summary>
        public decimal HorasTurno { get; set; }
       
        /// <summary>
        /// Valor del auxilio de transporte.
        /// </summary>
        public decimal AuxTpte { get; set; }

        /// <summary>
        /// Total del básico sin contar las devoluciones.
        /// </summary>
        public decimal Basico { get; set; }

        /// <summary>
        /// Total de horas recargo nocturno ordinario.
        /// </summary>
        public decimal HRN { get; set; }

        /// <summary>
        /// Total de horas extras diurnas ordinarias.
        /// </summary>
        public decimal HED { get; set; }

        /// <summary>
        /// Total de horas extras nocturnas ordinarias.
        /// </summary>
        public decimal HEN { get; set; }

        /// <summary>
        /// Total de horas recargo dominical o festivo ordinario.
        /// </summary>
        public decimal HRDDF { get; set; }
        
        /// <summary>
        /// Total de horas recargo nocturno dominical o  festivo ordinario.
        /// </summary>
        public decimal HRNDF { get; set; }
        
        /// <summary>
        /// Total de horas extras diurnas dominicales o festivas ordinarias.
        /// </summary>
        public decimal HEDDF { get; set; }
       
        /// <summary>
        /// Total de horas extras nocturnas dominicales o festivas ordinarias.
        /// </summary>
        public decimal HENDF { get; set; }

        /// <summary>
        /// Total otros ingresos.
        /// </summary>
        public decimal OtrosIngresos { get; set; }

        /// <summary>
        /// Total de incapacidad por enfermedad común.
        /// </summary>
        public decimal IncapComun { get; set; }

        /// <summary>
        /// Total de incapacidad por enfermedad laboral.
        /// </summary>
        public decimal IncapProfesional { get; set; }

        /// <summary>
        /// Total de incapacidad por accidente de trabajo.
        /// </summary>
        public decimal IncapLaboral { get; set; }

        /// <summary>
        /// Total de vacaciones causadas o disfrutadas.
        /// </summary>
        public decimal Vacaciones { get; set; }

        /// <summary>
        /// Número de días causados o disfrutados en las vacaciones.
        /// </summary>
        public int DiasVacaciones { get; set; }
       
        /// <summary>
        /// Total de vacaciones compensadas en dinero.
        /// </summary>
        public decimal VacacCompensandas { get; set; }
        
        /// <summary>
        /// Número de días de vacaciones compensadas en dinero.
        /// </summary>
        public int DiasVacacCompensandas { get; set; }
        
        /// <summary>
        /// Total pagado.
        /// </summary>
        public decimal Pagado { get; set; }

        /// <summary>
        /// Indica la periodicidad del pago de nómina.
        /// </summary>
        public int FormaPago { get; set; }

        /// <summary>
        /// Forma de pago del salario al trabajador. 
        /// </summary>
        public int MedioPago { get; set; }

        /// <summary>
        /// Número de cuenta bancaria a la que se consignará el salario del trabajador, cuando la forma de pago sea transferencia u otro medio electrónico.
        /// </summary>
        public string Cuenta { get; set; } 
        
        /// <summary>
        /// Código correspondiente al tipo de cuenta bancaria.
        /// </summary>
        public int TipoCuenta { get; set; } 

        /// <summary>
        /// Código del banco en el que se encuentra la cuenta bancaria en la que se consigna el salario del trabajador.
        /// </summary>
        public string Banco { get; set; }

        /// <summary>
        /// Total de deducción por concepto de salud.
        /// </summary>
        public decimal EPS { get; set; } 

        /// <summary>
        /// Total de deducción por concepto de pensión.
        /// </summary>
        public decimal Pension { get; set; } 

        /// <summary>
        /// Total de deducción por préstamo.
        /// </summary>
        public decimal Prestamo { get; set; } 

        /// <summary>
        /// Total de deducciones por libranza.
        /// </summary>
        public decimal Libranza { get; set; } 
        
        /// <summary>
        /// Total de otras deducciones.
        /// </summary>
        public decimal OtrasDeducciones { get; set; } 
       
        /// <summary>
        /// Valor de la deducción por embargo.
        /// </summary>
        public decimal DeduccionPorEmbargo { get; set; } 
        
        /// <summary>
        /// Valor de la prestación de las cesantías.
        /// </summary>
        public decimal Cesantias { get; set; } 
       
        /// <summary>
        /// Valor de los intereses de cesantías.
        /// </summary>
        public decimal InteresesCesantias { get; set; } 
        
        /// <summary>
        /// Valor de la prima legal.
        /// </summary>
        public decimal PrimaLegal { get; set; } 
        
        /// <summary>
        /// Cantidad de días de servicios en el semestre de la prima (antes "Tiempo convenido dias").
        /// </summary>
        public decimal CantidadDiasPrimaLegal { get; set; } 
    }

}
