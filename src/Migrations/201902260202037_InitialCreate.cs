/*
 * Builds Entity Framework 6 column models for two column sets, reading each column's nullability,
 * identity and maximum-length settings from EmbeddedData at fixed offsets instead of writing them
 * as literals. CreateMainColumns2 returns thirteen columns in a ColumnTuple13, and
 * CreateSecondaryColumns returns three in an ImageRecord. The order of the values in each tuple is
 * the order in which the caller receives the columns. Both methods reuse a few nullable locals
 * across columns, and those locals are passed by reference through NullableIntReset or
 * NullableBoolResetter before each builder call that uses them.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Builders;
using System.Data.Entity.Migrations.Model;
using Catalog;
namespace DrasaVex.Migrations
{
    public sealed partial class InitialCreate : DbMigration, IMigrationMetadata
    {
        private sealed partial class ColumnDefinitions
        {
            /// <summary>
            /// Reads offsets 5832 through 5892, each 4 bytes after the one before. Inserting,
            /// removing or reordering a column here changes which value every later column reads,
            /// unless all later offsets are moved to match.
            /// </summary>
            internal ColumnTuple13<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> CreateMainColumns2(ColumnBuilder column)
            {
                // A read of zero makes the column non-nullable, and any other value makes it
                // nullable. The next read, 4 bytes on, is the identity switch, which is likewise
                // true for any non-zero value.
                bool? isNullable = new bool?(EmbeddedData.ReadInt32(5832) != 0);
                int identity = EmbeddedData.ReadInt32(5836);
                int? defaultValue = default(int?);
                // defaultValue is passed by ref, so ResetValue decides what goes into the Int
                // column's default argument. The reset is repeated before every later use because
                // the local is shared by all columns.
                NullableIntReset.ResetValue(ref defaultValue);
                ColumnModel column1 = column.Int(isNullable, identity != 0, defaultValue, null, null, null, AnnotationsHolder.Annotations);

                isNullable = new bool?(EmbeddedData.ReadInt32(5840) != 0);
                identity = EmbeddedData.ReadInt32(5844);
                NullableIntReset.ResetValue(ref defaultValue);
                ColumnModel column2 = column.Int(isNullable, identity != 0, defaultValue, null, null, null, AnnotationsHolder.Annotations);

                isNullable = new bool?(EmbeddedData.ReadInt32(5848) != 0);
                identity = EmbeddedData.ReadInt32(5852);
                NullableIntReset.ResetValue(ref defaultValue);
                ColumnModel column3 = column.Int(isNullable, identity != 0, defaultValue, null, null, null, AnnotationsHolder.Annotations);

                // For string columns, the nullability, the fixed-length setting and the fourth
                // String argument (the unicode flag in ColumnBuilder) each come from a separate
                // ResetNullableBool call on the one flag local. Only the maximum length is read
                // from EmbeddedData.
                bool? flag = default(bool?);
                NullableBoolResetter.ResetNullableBool(ref flag);
                isNullable = flag;
                int? maxLength = new int?(EmbeddedData.ReadInt32(5856));
                NullableBoolResetter.ResetNullableBool(ref flag);
                bool? isFixedLength = flag;
                NullableBoolResetter.ResetNullableBool(ref flag);
                // The arguments after flag are the default value, default SQL, column name and
                // store type, all left null here. So the column carries no name of its own.
                ColumnModel column4 = column.String(isNullable, maxLength, isFixedLength, flag, null, null, null, null, annotations: AnnotationsHolder.Annotations);

                NullableBoolResetter.ResetNullableBool(ref flag);
                isNullable = flag;
                maxLength = new int?(EmbeddedData.ReadInt32(5860));
                NullableBoolResetter.ResetNullableBool(ref flag);
                isFixedLength = flag;
                NullableBoolResetter.ResetNullableBool(ref flag);
                ColumnModel column5 = column.String(isNullable, maxLength, isFixedLength, flag, null, null, null, null, annotations: AnnotationsHolder.Annotations);

                NullableBoolResetter.ResetNullableBool(ref flag);
                isNullable = flag;
                maxLength = new int?(EmbeddedData.ReadInt32(5864));
                NullableBoolResetter.ResetNullableBool(ref flag);
                isFixedLength = flag;
                NullableBoolResetter.ResetNullableBool(ref flag);
                ColumnModel column6 = column.String(isNullable, maxLength, isFixedLength, flag, null, null, null, null, annotations: AnnotationsHolder.Annotations);

                // Unlike the other string columns, the seventh takes its maximum length from the
                // shared defaultValue after another ResetValue call rather than from EmbeddedData.
                // It therefore reads no offset, and the next read continues at 5868.
                NullableBoolResetter.ResetNullableBool(ref flag);
                isNullable = flag;
                NullableIntReset.ResetValue(ref defaultValue);
                maxLength = defaultValue;
                NullableBoolResetter.ResetNullableBool(ref flag);
                isFixedLength = flag;
                NullableBoolResetter.ResetNullableBool(ref flag);
                ColumnModel column7 = column.String(isNullable, maxLength, isFixedLength, flag, null, null, null, null, annotations: AnnotationsHolder.Annotations);

                isNullable = new bool?(EmbeddedData.ReadInt32(5868) != 0);
                identity = EmbeddedData.ReadInt32(5872);
                NullableIntReset.ResetValue(ref defaultValue);
                ColumnModel column8 = column.Int(isNullable, identity != 0, defaultValue, null, null, null, AnnotationsHolder.Annotations);

                NullableBoolResetter.ResetNullableBool(ref flag);
                isNullable = flag;
                maxLength = new int?(EmbeddedData.ReadInt32(5876));
                NullableBoolResetter.ResetNullableBool(ref flag);
                isFixedLength = flag;
                NullableBoolResetter.ResetNullableBool(ref flag);
                ColumnModel column9 = column.String(isNullable, maxLength, isFixedLength, flag, null, null, null, null, annotations: AnnotationsHolder.Annotations);

                NullableBoolResetter.ResetNullableBool(ref flag);
                isNullable = flag;
                maxLength = new int?(EmbeddedData.ReadInt32(5880));
                NullableBoolResetter.ResetNullableBool(ref flag);
                isFixedLength = flag;
                NullableBoolResetter.ResetNullableBool(ref flag);
                ColumnModel column10 = column.String(isNullable, maxLength, isFixedLength, flag, null, null, null, null, annotations: AnnotationsHolder.Annotations);

                NullableBoolResetter.ResetNullableBool(ref flag);
                isNullable = flag;
                maxLength = new int?(EmbeddedData.ReadInt32(5884));
                NullableBoolResetter.ResetNullableBool(ref flag);
                isFixedLength = flag;
                NullableBoolResetter.ResetNullableBool(ref flag);
                ColumnModel column11 = column.String(isNullable, maxLength, isFixedLength, flag, null, null, null, null, annotations: AnnotationsHolder.Annotations);

                NullableBoolResetter.ResetNullableBool(ref flag);
                isNullable = flag;
                maxLength = new int?(EmbeddedData.ReadInt32(5888));
                NullableBoolResetter.ResetNullableBool(ref flag);
                isFixedLength = flag;
                NullableBoolResetter.ResetNullableBool(ref flag);
                ColumnModel column12 = column.String(isNullable, maxLength, isFixedLength, flag, null, null, null, null, annotations: AnnotationsHolder.Annotations);

                // The thirteenth column is a Boolean. Its nullability is read at 5892, and flag,
                // reset once more, becomes its default value argument.
                isNullable = new bool?(EmbeddedData.ReadInt32(5892) != 0);
                NullableBoolResetter.ResetNullableBool(ref flag);
                // Columns one to twelve are passed in build order, followed by the Boolean. Since
                // no column names are given, the caller can tell the columns apart only by their
                // position.
                return new ColumnTuple13<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    column1, column2, column3, column4, column5, column6, column7, column8, column9, column10, column11, column12,
                    column.Boolean(isNullable, flag, null, null, null, AnnotationsHolder.Annotations));
            }

            /// <summary>
            /// Follows the same pattern for a three-column set: two Int columns whose nullability
            /// and identity are read at 5896 to 5908, then a string column whose maximum length is
            /// read at 5912. This continues the 4-byte stride where CreateMainColumns2 stopped, so
            /// adding a read there would shift these offsets.
            /// </summary>
            internal ImageRecord<ColumnModel, ColumnModel, ColumnModel> CreateSecondaryColumns(ColumnBuilder column)
            {
                bool? isNullable = new bool?(EmbeddedData.ReadInt32(5896) != 0);
                int identity = EmbeddedData.ReadInt32(5900);
                int? defaultValue = default(int?);
                NullableIntReset.ResetValue(ref defaultValue);
                ColumnModel column1 = column.Int(isNullable, identity != 0, defaultValue, null, null, null, AnnotationsHolder.Annotations);

                isNullable = new bool?(EmbeddedData.ReadInt32(5904) != 0);
                identity = EmbeddedData.ReadInt32(5908);
                NullableIntReset.ResetValue(ref defaultValue);
                ColumnModel column2 = column.Int(isNullable, identity != 0, defaultValue, null, null, null, AnnotationsHolder.Annotations);

                // flag starts as null and is reset before each use, so the string column's
                // nullability, fixed-length and unicode arguments each come from a separate
                // ResetNullableBool call.
                bool? flag = default(bool?);
                NullableBoolResetter.ResetNullableBool(ref flag);
                isNullable = flag;
                int? maxLength = new int?(EmbeddedData.ReadInt32(5912));
                NullableBoolResetter.ResetNullableBool(ref flag);
                bool? isFixedLength = flag;
                NullableBoolResetter.ResetNullableBool(ref flag);
                // The two Int columns come first and the string column last. As with the main set,
                // their position in the record is how the caller identifies them.
                return new ImageRecord<ColumnModel, ColumnModel, ColumnModel>(
                    column1, column2,
                    column.String(isNullable, maxLength, isFixedLength, flag, null, null, null, null, annotations: AnnotationsHolder.Annotations));
            }
        }
    }
}
