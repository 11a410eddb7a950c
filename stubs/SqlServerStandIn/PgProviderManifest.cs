// Stand-in for SQL Server: the provider manifest of the EF6 provider that keeps the data in PostgreSQL.
using System;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.Xml;

namespace SqlServerStandIn
{
    public class PgProviderManifest : DbXmlEnabledProviderManifest
    {
        public const string Token = "15";

        public PgProviderManifest()
            : base(XmlReader.Create(typeof(PgProviderManifest).Assembly.GetManifestResourceStream("SqlServerStandIn.ProviderManifest.xml")))
        {
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            switch (kind)
            {
                case PrimitiveTypeKind.String:
                    // Every string becomes text, with the MaxLength and Unicode facets ignored,
                    // whereas the SQL Server manifest maps strings to nvarchar or varchar of the
                    // given length or max.
                    return TypeUsage.CreateStringTypeUsage(Store("text"), true, false);
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateBinaryTypeUsage(Store("bytea"), false);
                case PrimitiveTypeKind.Decimal:
                    Facet p, s;
                    byte precision = edmType.Facets.TryGetValue("Precision", false, out p) && p.Value != null ? (byte)p.Value : (byte)18;
                    byte scale = edmType.Facets.TryGetValue("Scale", false, out s) && s.Value != null ? (byte)s.Value : (byte)2;
                    return TypeUsage.CreateDecimalTypeUsage(Store("numeric"), precision, scale);
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(Store("timestamp"), null);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(Store(PgTypes.Name(kind)));
            }
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            var edm = PrimitiveType.GetEdmPrimitiveType(kind);
            switch (kind)
            {
                case PrimitiveTypeKind.String:
                    Facet m;
                    if (storeType.EdmType.Name == "varchar" && storeType.Facets.TryGetValue("MaxLength", false, out m) && m.Value is int)
                        return TypeUsage.CreateStringTypeUsage(edm, true, false, (int)m.Value);
                    return TypeUsage.CreateStringTypeUsage(edm, true, false);
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateBinaryTypeUsage(edm, false);
                case PrimitiveTypeKind.Decimal:
                    return TypeUsage.CreateDecimalTypeUsage(edm, 18, 2);
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(edm, null);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }

        /// <summary>
        /// Throws for every information type, so store schema definition and mapping are not
        /// available from this stub; the SQL Server manifest returns those XML documents.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new ProviderIncompatibleException("The PostgreSQL stand-in has no " + informationType + ".");
        }

        private PrimitiveType Store(string name)
        {
            return StoreTypeNameToStorePrimitiveType[name];
        }
    }

    internal static class PgTypes
    {
        public static string Name(PrimitiveTypeKind kind)
        {
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean: return "bool";
                case PrimitiveTypeKind.Int16: return "int2";
                case PrimitiveTypeKind.Int32: return "int4";
                case PrimitiveTypeKind.Int64: return "int8";
                case PrimitiveTypeKind.Single: return "float4";
                case PrimitiveTypeKind.Double: return "float8";
                case PrimitiveTypeKind.Decimal: return "numeric";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                case PrimitiveTypeKind.Guid: return "uuid";
                case PrimitiveTypeKind.String: return "text";
                case PrimitiveTypeKind.Binary: return "bytea";
                default: throw new NotSupportedException("The PostgreSQL stand-in does not map " + kind + ".");
            }
        }

        public static System.Data.DbType DbType(PrimitiveTypeKind kind)
        {
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean: return System.Data.DbType.Boolean;
                case PrimitiveTypeKind.Int16: return System.Data.DbType.Int16;
                case PrimitiveTypeKind.Int32: return System.Data.DbType.Int32;
                case PrimitiveTypeKind.Int64: return System.Data.DbType.Int64;
                case PrimitiveTypeKind.Single: return System.Data.DbType.Single;
                case PrimitiveTypeKind.Double: return System.Data.DbType.Double;
                case PrimitiveTypeKind.Decimal: return System.Data.DbType.Decimal;
                case PrimitiveTypeKind.DateTime: return System.Data.DbType.DateTime;
                case PrimitiveTypeKind.Guid: return System.Data.DbType.Guid;
                case PrimitiveTypeKind.Binary: return System.Data.DbType.Binary;
                default: return System.Data.DbType.String;
            }
        }
    }
}
