using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Locks;
using EvvaRex.BussinessObjects.CacheInfo;
namespace EvvaRex.BussinessObjects.BloqueoDeObjetos;

/// <summary>
///Incluye todas las funciones que permiten lockear y deslockear un Objeto. Para que un objeto se pueda
///lockear es necesario que herede de la clase ICanBeLocked
/// </summary>
public static class LockManagerExtensions
{
    /// <summary>
    /// Intenta obtener bloqueo sobre un objeto. Si el objeto estaba bloqueado por otro usuario
    /// reporta inconsistencia
    /// </summary>
    /// <typeparam name="T"> Este tipo debe heredar de ICanBeLocked</typeparam>
    /// <returns>
    ///true o false segun se pudo conseguir el bloqueo o no
    /// </returns>
    public static async Task<bool> GetLockAsync<T>(this T? obj, IValidable vld, DapperContext context) 
        where T : ICanBeLocked
        => await  obj.GetLockAsync<T>(vld.EstadoValidar, context);
    public static async Task ReleaseLock<T>(this IValidable vld, T obj, DapperContext context)
        where T : ICanBeLocked
        => await ((ICanBeLocked)obj).ReleaseLock<T>(vld.EstadoValidar, context);
    /// <summary>
    /// Devuelve true si el objeto ya estaba bloqueado o se pudo bloquear
    /// </summary>
    public static async Task<bool> GetLockAsync<T>(this T? obj, EstadoProceso estado, DapperContext context)
        where T : ICanBeLocked
    {
        using var dpCx = context.Clone();
        bool status = false;

        var contextUser =  dpCx.UserName.Trim().ToLower();
        var myObject = await GetObject<T>(obj!, dpCx);
        if (myObject == null)
        {
            estado.HandleError(true, Errors.ABH_NoSePudoAbrir);
            return status;
        }
        // The lock as read; the write below holds only while the row still has it.
        var (locked, lockedFor) = (myObject.Locked, myObject.LockedFor);
        // When nobody holds the lock, the current user is taken as the holder, so the comparison
        // below succeeds.
        myObject.LockedFor = myObject.LockedFor ?? contextUser;
        //el objeto puede ser que ya este bloqueado. si no esta, o si es para el usuario actual, o si es de un tiempo mayor retorno que puedo ejecutar el objeto                
        if ((! myObject.Locked ) || 
             myObject.LockedFor.Trim().ToLower() == contextUser || await TimeExpiredAsync())
        {
            myObject.Locked = true;
            myObject.LockedDate =  await SrvFuncs.NowOnServerAsync(dpCx);
            myObject.LockedFor = contextUser;
            // Of two users who read the object free at once, only the first write finds it so.
            status = await myObject.UpadateObject(estado, dpCx, locked, lockedFor);
            if (!status)
                return status;
            //actualizo la propiedades del objeto inicial
            obj.Locked = myObject.Locked;
            obj.LockedDate = myObject.LockedDate;
            obj.LockedFor = myObject.LockedFor;
            obj.LockedFrom = myObject.LockedFrom;           
        }
        else
        {
            // Reports who holds the lock and from which machine.
            estado.HandleError(true, Errors.ABH_UbicacionBloqueadaPorOtroUsuario, new object[]{ myObject.LockedFor.Trim().ToUpper(),
                myObject.LockedFrom?.Trim().ToUpper() });
        }

        return status;

        async Task<bool> TimeExpiredAsync()
        {
            //me fijo el tiempo que lleva bloqueado el objeto
            int tiempoBloqueo = await Cache.GetParmAsync<int>("NumTiempoMaximoBloqueoDocumento",dpCx);                    
            if (myObject.LockedDate.HasValue)
            {
                var fecha = await SrvFuncs.NowOnServerAsync(dpCx);                        
                // The setting is divided by 60 before the comparison with minutes, so it is
                // treated as seconds; for example 1800 gives a limit of 30 minutes. Integer
                // division means 90 gives 1.
                if (myObject.LockedDate.Value.MinutesBetweenDates(fecha) > (tiempoBloqueo / 60))
                { return true; }                    
            }
            return false;
        }
    }
    /// <summary>
    ///Reserva el objeto al que se aplica el Extension Method. Si el objeto esta reservado por otro usuario o maquina 
    ///se devuelve la inconsistencia inmediatamente
    /// </summary>
    /// <param name="tmpObject">Informe al que queremos reservar</param>
    /// <param name="estado">Donde se almacenan los inconvenientes relativos a la reserva de informes</param>
    /// <returns>
    ///devuelve un booleano que describe el resultado de la operación. True: el Reservó ok. False: el informe ya 
    ///estaba reservado por otro usuario/maquina y se reportó la inconsistencia
    /// </returns>
    [Obsolete("Use GetLockAsync or TryGetLock instead")]
    public static async Task<bool> GetLock<T>(T tmpObject, EstadoProceso estado, DapperContext context) where T : ICanBeLocked
    {
        bool status = false;

        // Unlike GetLockAsync, this method requires both the user and the machine to match, and it
        // has no expiry.
        var contextUser = context.UserName.Trim().ToLower();
        var machineName = context.Credentials.MachineName.Trim().ToLower();
        //todos estos valores pueden ser null. si es el caso no bloqueo o lo bloqueo para yo y mi maquina
        var myObject = await GetObject(tmpObject, context);
        var (locked, lockedFor) = (myObject.Locked, myObject.LockedFor);
        myObject.LockedFor = myObject.LockedFor ?? contextUser;
        myObject.LockedFrom = myObject.LockedFrom ?? machineName;
        //el informe puede ser que ya este bloqueado. si no esta, o si es para el usuario actual, retorno que ejecuto el informe                
        if ((!myObject.Locked) || (myObject.LockedFor.Trim().ToLower() == contextUser && myObject.LockedFrom.Trim().ToLower() == machineName))
        {
            myObject.Locked = true;
            myObject.LockedDate = await SrvFuncs.NowOnServerAsync(context);
            myObject.LockedFrom = machineName;
            myObject.LockedFor = contextUser;
            status = await myObject.UpadateObject(estado, context, locked, lockedFor);
        }
        else
            estado.AddInconsistencia("", string.Format(
                Errors.ABH_UbicacionBloqueadaPorOtroUsuario.Descripcion,
                myObject.LockedFor.Trim().ToUpper(),
                myObject.LockedFrom.Trim().ToUpper()),
                Modelos.Shared.Base.TipoInconsistencia.ErrorCritico);

        return status;
    }
    /// <summary>
    /// Libera el lock del objeto
    /// </summary>
    public static async Task<EstadoProceso> ReleaseLock<T>(this ICanBeLocked myObject, EstadoProceso estado, DapperContext context)
    {
        // The table, column and key names are concatenated into the SQL; only the key value is
        // passed as a parameter.
        var cmd = @"
update " + myObject.ClassName + @" set 
    " + myObject.Map["Locked"] + @" = 0 ,
    " + myObject.Map["LockedDate"] + @" = null ,
    " + myObject.Map["LockedFrom"] + @" = null ,
    " + myObject.Map["LockedFor"] + @" = null ,
    " + myObject.Map["LockId"] + @" = null 
where " + myObject.KeyName + @" = @KeyValue 
";
        using (var dpCx = context.Clone())
            try
            {
                await dpCx.ExecuteAsync(cmd, new { myObject.KeyValue });
                //actualizo informacion del objeto
                myObject.Locked = false;
                myObject.LockedDate = null;
                myObject.LockedFrom = null;
                myObject.LockedFor = null;
                myObject.LockId = null;
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", $"LockManagerExtensions.ReleaseLock<{myObject.ClassName}>({myObject.KeyValue})", ex);
            }
        return estado;
    }
    /// <summary>
    /// Libera los informes del objeto de todo el sistema. main para cuando la app cae o para levantar de forma manual 
    /// el valor del lock sobre los informes
    /// </summary>
    public static async Task ReleaseLocks<T>(T myObject, UserCredentials cred, EstadoProceso estado, DapperContext context) where T : ICanBeLocked
    {
        // Clears every lock held by this user from this machine in the object's table, not just
        // the lock on myObject.
        using (var dpCx = context.Clone())
            try
            {
                var cmd = $@" update {myObject.ClassName} set  
                            {myObject.Map["Locked"]} = 0 , 
                            {myObject.Map["LockedDate"]} = null , 
                            {myObject.Map["LockedFrom"]} = null , 
                            {myObject.Map["LockedFor"]} = null , 
                            {myObject.Map["LockId"]} = null  
                        where {myObject.Map["LockedFor"]} = @LockedFor and {myObject.Map["LockedFrom"]}  = @LockedFrom ";
                await dpCx.ExecuteAsync(cmd, new { LockedFor = cred.Usuario, LockedFrom = cred.MachineName });
            }
            catch (Exception ex)
            { estado.AddInconsistencia("", $"LockManagerExtensions.{myObject.ClassName}.ReleaseLocks({myObject.LockedFor})", ex,Modelos.Shared.Base.TipoInconsistencia.ErrorCritico); }
    }

    public static bool IsLockedBy<T>(this ICanBeLocked myObject, UserCredentials info, EstadoProceso estado)
    {
        // A null holder or machine is filled with the caller's own values, so an object that
        // nobody has locked counts as locked by the caller. These fields are changed on the object
        // itself.
        myObject.LockedFor = myObject.LockedFor ?? info.Usuario;
        myObject.LockedFrom = myObject.LockedFrom ?? info.MachineName;
        if (myObject.LockedFor != null && myObject.LockedFor.Trim().ToLower() == info.Usuario.Trim().ToLower() && myObject.LockedFrom.Trim().ToLower() == info.MachineName.Trim().ToLower())
            return true;
        else
        {
            estado.AddInconsistencia("", Errors.ABH_UbicacionBloqueadaPorOtroUsuario.Descripcion, Modelos.Shared.Base.TipoInconsistencia.ErrorCritico);
            return false;
        }
    }
    public static async Task<bool> IsLockedBy<T>(T objectRef, UserCredentials info, EstadoProceso estado, DapperContext context) where T : ICanBeLocked
    {
        var myObject = await GetObject(objectRef, context);
        if (myObject == null)
        {
            estado.HandleError(true, Errors.ABH_NoSePudoAbrir);
            return false;
        }
        var isLockedBy = myObject.IsLockedBy<T>(info, estado);
        return isLockedBy;
    }
    /// <summary>
    /// Frees every lock of the object's table held longer than NumTiempoMaximoBloqueoDocumento (the same limit
    /// GetLockAsync applies: the setting divided by 60 gives whole minutes). Returns the rows freed.
    /// </summary>
    public static async Task<int> ReleaseExpiredLocks<T>(this ICanBeLocked myObject, DapperContext context)
        where T : ICanBeLocked
    {
        using var dpCx = context.Clone();
        int minutos = await Cache.GetParmAsync<int>("NumTiempoMaximoBloqueoDocumento", dpCx) / 60;
        var limite = (await SrvFuncs.NowOnServerAsync(dpCx)).AddMinutes(-minutos);
        var cmd = $@" update {myObject.ClassName} set
                            {myObject.Map["Locked"]} = 0 ,
                            {myObject.Map["LockedDate"]} = null ,
                            {myObject.Map["LockedFrom"]} = null ,
                            {myObject.Map["LockedFor"]} = null ,
                            {myObject.Map["LockId"]} = null
                        where {myObject.Map["Locked"]} = 1 and {myObject.Map["LockedDate"]} < @Limite ";
        return await dpCx.ExecuteAsync(cmd, new { Limite = limite });
    }
    #region Private
    /// <summary>
    /// Writes every lock column from the object's current values, only while the row still holds
    /// the lock state read before (locked, lockedFor). Returns whether it was written; a failure,
    /// or a row another user took meanwhile, is recorded in estado instead of being thrown.
    /// </summary>
    private static async Task<bool> UpadateObject(this ICanBeLocked myObject, EstadoProceso estado, DapperContext context, bool locked, string lockedFor)
    {
        using (var dpCx = context.CloneOrDefault())
        {
            var cmd = @"
update " + myObject.ClassName + @" set 
    " + myObject.Map["Locked"] + @" = @Locked ,
    " + myObject.Map["LockedDate"] + @" = @LockedDate ,
    " + myObject.Map["LockedFrom"] + @" = @LockedFrom ,
    " + myObject.Map["LockedFor"] + @" = @LockedFor ,
    " + myObject.Map["LockId"] + @" = @LockId 
where " + myObject.KeyName + @" = @KeyValue 
    and coalesce(" + myObject.Map["Locked"] + @", 0) = @WasLocked 
    and coalesce(" + myObject.Map["LockedFor"] + @", '') = @WasLockedFor 
";
            try
            {
                var written = await dpCx.ExecuteAsync(cmd, new {
                    myObject.Locked,
                     myObject.LockedDate, 
                     myObject.LockedFrom,
                      myObject.LockedFor,
                       myObject.LockId,
                       myObject.KeyValue,
                       WasLocked = locked,
                       WasLockedFor = lockedFor ?? "" }) > 0;
                if (!written)
                    estado.HandleError(true, Errors.ABH_NoSePudoAbrir);
                return written;
            }
            catch (Exception ex) { estado.AddInconsistencia("", $"LockManagerExtensions.{myObject.ClassName}.UpadateObject()", ex); }
        }
        return false;
    }
    private static async Task<ICanBeLocked> GetObject<T>(T objectRef, DapperContext context)
    where T : ICanBeLocked
    {
        using (var dpCx = context.CloneOrDefault())
        {
            var cmd = "select * from " + objectRef.ClassName + " where " + objectRef.KeyName + " = @KeyValue ";
            // Returns null when no row matches the key.
            ICanBeLocked myObject = (await dpCx.QueryAsync<T>(cmd, new { objectRef.KeyValue })).FirstOrDefault();
            return myObject;
        }
    }
    #endregion
}
