-- Room of a guest's personal consumption location (ConstantesABH.IdUbicacionesPersonales + the guest's third party id):
-- the latest registration not checked out yet that lists the guest. Read by UbicacionFuncs (ABH\GetUbicacionPersonalConsumo.sql).
select top 1 r.IntIdHabitacion
from EvvaRex_Hotel_RegistroHuesped as r
    inner join EvvaRex_Hotel_RegistroHuesped_Detalle as d on d.IdRegsitroHuesped = r.IdRegistroHuesped
where d.NumIdTercero = @_IdHabitacion - 100000000
    and r.CheckOutFecha is null
order by r.CheckInFecha desc
