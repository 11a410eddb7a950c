/*
 * Builds Entity Framework column models for a migration's tables, taking each column's
 * nullability, identity setting and maximum length from integers that EmbeddedData returns for
 * fixed keys. The two public-facing methods each call three private builders in a fixed order and
 * pack the results into tuples. A single defaultValue or flag variable is passed by reference
 * through every builder call in a method, so each call starts from the value the previous call
 * left behind.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Builders;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;
using Catalog;
namespace DrasaVex.Migrations
{    
    public sealed partial class InitialCreate : DbMigration, IMigrationMetadata
    {
        private sealed partial class ColumnDefinitions
        {
            /// <summary>
            /// Returns twenty-two columns, in argument order: an int, two strings, a boolean, an
            /// int, a boolean, then sixteen strings. Reordering the arguments changes which key
            /// feeds which column.
            /// </summary>
            internal ColumnModelTwentyOneTuple<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> CreateMainColumns(ColumnBuilder columns)
            {
                int? defaultValue = null;
                bool? flag = null;
                return new ColumnModelTwentyOneTuple<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    BuildIntColumn(columns, 6056, 6060, ref defaultValue),
                    BuildStringColumn(columns, 6064, ref flag),
                    BuildStringColumn(columns, 6068, ref flag),
                    BuildBooleanColumn(columns, 6072, ref flag),
                    BuildIntColumn(columns, 6076, 6080, ref defaultValue),
                    BuildBooleanColumn(columns, 6084, ref flag),
                    BuildStringColumn(columns, 6088, ref flag),
                    BuildStringColumn(columns, 6092, ref flag),
                    BuildStringColumn(columns, 6096, ref flag),
                    BuildStringColumn(columns, 6100, ref flag),
                    BuildStringColumn(columns, 6104, ref flag),
                    BuildStringColumn(columns, 6108, ref flag),
                    BuildStringColumn(columns, 6112, ref flag),
                    BuildStringColumn(columns, 6116, ref flag),
                    BuildStringColumn(columns, 6120, ref flag),
                    BuildStringColumn(columns, 6124, ref flag),
                    BuildStringColumn(columns, 6128, ref flag),
                    BuildStringColumn(columns, 6132, ref flag),
                    BuildStringColumn(columns, 6136, ref flag),
                    BuildStringColumn(columns, 6140, ref flag),
                    BuildStringColumn(columns, 6144, ref flag),
                    BuildStringColumn(columns, 6148, ref flag));
            }
            /// <summary>
            /// Returns five columns: an int, three strings and a closing int, read from their own
            /// keys in the same way as the larger set.
            /// </summary>
            internal ColumnTuple5<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> CreateSmallColumns(ColumnBuilder columns)
            {
                int? defaultValue = null;
                bool? flag = null;
                return new ColumnTuple5<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    BuildIntColumn(columns, 6152, 6156, ref defaultValue),
                    BuildStringColumn(columns, 6160, ref flag),
                    BuildStringColumn(columns, 6164, ref flag),
                    BuildStringColumn(columns, 6168, ref flag),
                    BuildIntColumn(columns, 6172, 6176, ref defaultValue));
            }
            /// <summary>
            /// Any nonzero value read turns the flag on, so reads of 0 and 1 give false and true,
            /// and a read of 5 also gives true.
            /// </summary>
            private static ColumnModel BuildIntColumn(ColumnBuilder columns, int nullableKey, int identityKey, ref int? defaultValue)
            {
                bool? nullable = new bool?(EmbeddedData.ReadInt32(nullableKey) != 0);
                bool identity = EmbeddedData.ReadInt32(identityKey) != 0;
                // The int default is reset here, and the value it holds after the reset is what
                // the column receives.
                NullableIntReset.ResetValue(ref defaultValue);
                return columns.Int(nullable, identity, defaultValue, null, null, null, AnnotationsHolder.Annotations);
            }
            /// <summary>
            /// Nullability follows the same nonzero rule as for int columns. The shared bool is
            /// reset before it is used as the column default.
            /// </summary>
            private static ColumnModel BuildBooleanColumn(ColumnBuilder columns, int nullableKey, ref bool? defaultValue)
            {
                bool? nullable = new bool?(EmbeddedData.ReadInt32(nullableKey) != 0);
                NullableBoolResetter.ResetNullableBool(ref defaultValue);
                return columns.Boolean(nullable, defaultValue, null, null, null, AnnotationsHolder.Annotations);
            }
            /// <summary>
            /// The shared flag is reset three times, and each result feeds a different argument in
            /// turn: nullability, fixed length, then the fourth flag argument.
            /// </summary>
            private static ColumnModel BuildStringColumn(ColumnBuilder columns, int maxLengthKey, ref bool? flag)
            {
                NullableBoolResetter.ResetNullableBool(ref flag);
                bool? nullable = flag;
                // Unlike the flags, the integer read here is used unchanged as the maximum length.
                int? maxLength = new int?(EmbeddedData.ReadInt32(maxLengthKey));
                NullableBoolResetter.ResetNullableBool(ref flag);
                bool? fixedLength = flag;
                NullableBoolResetter.ResetNullableBool(ref flag);
                // The arguments given as null are left to the builder's own handling.
                return columns.String(nullable, maxLength, fixedLength, flag, null, null, null, null, AnnotationsHolder.Annotations);
            }
        }
    }
}
