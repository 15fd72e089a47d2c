/*
 * Groups a file record, one of its versions and an active route record into one object with no
 * behaviour of its own; callers fill and read the three properties directly.
 */
using EvvaRex.Modelos.Shared;
using System;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Archivos;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.Modelos.Shared.Code;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.CrossPlatform;

namespace EvvaRex.BussinessObjects.FilesBO
{
    public class ManagerFileInfo
    {
        public Merlin_Versiones Version { get; set; }

        public Merlin_Archivos Archivo { get; set; }

        public Merlin_RutasActivas RutaActiva { get; set; }

        public ManagerFileInfo()
        {

        }
    }
}
