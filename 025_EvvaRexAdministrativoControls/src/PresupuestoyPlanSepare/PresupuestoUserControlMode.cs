namespace EvvaRex.Administrativo.Controls.PresupuestoyPlanSepare
{
    /// <summary>What PPS_ResumenGeneralControl shows: the customer's plans (General) or the detail of one, to schedule its appointments (Citas).</summary>
    public enum PresupuestoUserControlMode
    {
        General,
        Citas,
    }
}
