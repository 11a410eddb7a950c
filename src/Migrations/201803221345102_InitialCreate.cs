/*
 * Builds the column models for an Entity Framework code-first migration. Each column's nullable,
 * identity and maximum-length settings are read as 32-bit integers from EmbeddedData at fixed
 * offsets. The three Define methods pack their ColumnModel results into a generic container type.
 * They use IntColumn and StringColumn for the repeated column shapes and call the ColumnBuilder
 * directly for the last column. Optional arguments such as defaults, precision and unicode come
 * from the No helpers. Every column is given AnnotationsHolder.Annotations.
 */
namespace DrasaVex.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    using Catalog;

    public sealed partial class InitialCreate : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// The class holds no fields, so each call builds its columns again from the same stored
        /// offsets.
        /// </summary>
        [Serializable]
        private sealed class ColumnDefinitions
        {
            /// <summary>
            /// Builds eight columns in constructor-argument order: an integer, three strings, an
            /// integer, a string, an integer, then a boolean whose nullable flag is read at 5676.
            /// The offsets advance by four, matching the width of each 32-bit read.
            /// </summary>
            internal MailServerSettings<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> DefineRecordColumns(ColumnBuilder c)
            {
                return new MailServerSettings<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    IntColumn(c, 5636, 5640),
                    StringColumn(c, 5644),
                    StringColumn(c, 5648),
                    StringColumn(c, 5652),
                    IntColumn(c, 5656, 5660),
                    StringColumn(c, 5664),
                    IntColumn(c, 5668, 5672),
                    c.Boolean(
                        nullable: EmbeddedData.ReadInt32(5676) != 0,
                        defaultValue: NoBool(),
                        annotations: AnnotationsHolder.Annotations));
            }

            /// <summary>
            /// Follows the same pattern with an integer, six strings and a DateTime whose precision
            /// comes from NoByte.
            /// </summary>
            internal ContactMessage<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> DefineSettingsColumns(ColumnBuilder c)
            {
                return new ContactMessage<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    IntColumn(c, 5680, 5684),
                    StringColumn(c, 5688),
                    StringColumn(c, 5692),
                    StringColumn(c, 5696),
                    StringColumn(c, 5700),
                    StringColumn(c, 5704),
                    StringColumn(c, 5708),
                    c.DateTime(
                        nullable: EmbeddedData.ReadInt32(5712) != 0,
                        precision: NoByte(),
                        defaultValue: NoDateTime(),
                        annotations: AnnotationsHolder.Annotations));
            }

            /// <summary>
            /// Builds only two columns, an integer and a string.
            /// </summary>
            internal ImagePair<ColumnModel, ColumnModel> DefineLookupColumns(ColumnBuilder c)
            {
                return new ImagePair<ColumnModel, ColumnModel>(
                    IntColumn(c, 5716, 5720),
                    StringColumn(c, 5724));
            }

            /// <summary>
            /// The nullable and identity settings are separate stored integers, each treated as
            /// true when nonzero. For example, reading 1 at nullableOffset and 0 at identityOffset
            /// gives a nullable, non-identity column.
            /// </summary>
            private static ColumnModel IntColumn(ColumnBuilder c, int nullableOffset, int identityOffset)
            {
                return c.Int(
                    nullable: EmbeddedData.ReadInt32(nullableOffset) != 0,
                    identity: EmbeddedData.ReadInt32(identityOffset) != 0,
                    defaultValue: NoInt(),
                    annotations: AnnotationsHolder.Annotations);
            }

            /// <summary>
            /// Only maxLength comes from stored data, and the stored integer is used directly as
            /// the length. The nullable, fixedLength and unicode settings all come from NoBool.
            /// </summary>
            private static ColumnModel StringColumn(ColumnBuilder c, int maxLengthOffset)
            {
                return c.String(
                    nullable: NoBool(),
                    maxLength: EmbeddedData.ReadInt32(maxLengthOffset),
                    fixedLength: NoBool(),
                    unicode: NoBool(),
                    annotations: AnnotationsHolder.Annotations);
            }

            private static int? NoInt()
            {
                // The value starts as null and the helper receives it by reference. Whatever it
                // holds afterwards is returned, and NoBool, NoByte and NoDateTime follow the same
                // shape.
                int? value = null;
                NullableIntReset.ResetValue(ref value);
                return value;
            }

            private static bool? NoBool()
            {
                bool? value = null;
                NullableBoolResetter.ResetNullableBool(ref value);
                return value;
            }

            private static byte? NoByte()
            {
                byte? value = null;
                NullableByteReset.ResetValue(ref value);
                return value;
            }

            private static DateTime? NoDateTime()
            {
                DateTime? value = null;
                NullableDateTimeResetter.ResetNullableDateTime(ref value);
                return value;
            }
        }
    }
}
