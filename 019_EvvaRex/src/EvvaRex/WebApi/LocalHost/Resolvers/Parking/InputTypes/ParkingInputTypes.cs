/*
 * Declares the GraphQL input types for the parking photo upload, check-in and exit validation.
 * Each type binds its fields explicitly, so clients can send only the properties listed.
 */
using HotChocolate.Types;
using EvvaRex.Modelos.Shared.Parking;

namespace EvvaRex.WebApi.LocalHost.Resolvers.Parking.InputTypes
{
    /// <summary>
    /// The photo arrives as a Base64 string with a name and a description. The id that
    /// ParkingSaveCheckInPhoto returns is what ParkingCheckInInput later carries as
    /// StrIdArchivoFoto.
    /// </summary>
    public class ParkingSaveCheckInPhotoInputType : InputObjectType<ParkingSaveCheckInPhotoInput>
    {
        protected override void Configure(IInputObjectTypeDescriptor<ParkingSaveCheckInPhotoInput> descriptor)
        {
            descriptor.BindFieldsExplicitly();
            descriptor.Field(t => t.Base64File);
            descriptor.Field(t => t.StrNombre);
            descriptor.Field(t => t.StrDescripcion);
        }
    }

    public class ParkingCheckInInputType : InputObjectType<ParkingCheckInInput>
    {
        protected override void Configure(IInputObjectTypeDescriptor<ParkingCheckInInput> descriptor)
        {
            descriptor.BindFieldsExplicitly();
            descriptor.Field(t => t.StrPlaca);
            descriptor.Field(t => t.StrIdArchivoFoto);
        }
    }

    public class ParkingValidateExitInputType : InputObjectType<ParkingValidateExitParms>
    {
        protected override void Configure(IInputObjectTypeDescriptor<ParkingValidateExitParms> descriptor)
        {
            // This is the only type here that sets an explicit schema name; the other two keep
            // their default names.
            descriptor.Name("ParkingValidateExitInput");
            descriptor.BindFieldsExplicitly();
            descriptor.Field(t => t.StrIdDocumento);
            descriptor.Field(t => t.StrPlaca);
            descriptor.Field(t => t.StrIdDocumentoEscaneado);
        }
    }
}
