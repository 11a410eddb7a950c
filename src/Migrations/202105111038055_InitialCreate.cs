/*
 * Supplies column definitions for an Entity Framework migration. Each method takes the
 * ColumnBuilder it is handed and returns a fixed-size group of ColumnModel objects, one per
 * column, in the order they are built. The first column of every group is an integer built with
 * ColumnBuilder.Int; its nullability and identity setting come from integers read from
 * Catalog.EmbeddedData, where any non-zero value means true. Most of the other columns are strings
 * whose maximum lengths are also read from that data, while their remaining nullable settings come
 * from Catalog.NullableBoolResetter acting on one shared local. Across the three methods the read
 * offsets rise in steps of four, from 5484 to 5548, so no two settings share an offset.
 */
namespace DrasaVex.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;

    public sealed partial class InitialCreate : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// The nested class declares no fields, so marking it Serializable adds no state to
        /// serialize; its methods depend only on their ColumnBuilder argument and the Catalog
        /// helpers.
        /// </summary>
        [Serializable]
        private sealed class ColumnDefinitions
        {
            /// <summary>
            /// Builds nine columns in order: an integer column first, then eight string columns.
            /// The ninth is created inside the return expression, so the returned AboutUsItem lists
            /// the columns in the same order as the calls to the builder.
            /// </summary>
            internal Catalog.AboutUsItem<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> BuildNineColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder columnBuilder)
            {
                // Every per-column builder variable in this class is the same columnBuilder
                // argument under another name, so all columns come from one builder instance.
                global::System.Data.Entity.Migrations.Builders.ColumnBuilder
                    idBuilder = columnBuilder;

                // The stored integer becomes a bool through the != 0 test. For example, a stored 0
                // gives nullable false, and any other value, such as 1 or -1, gives true.
                global::System.Nullable<bool>
                    idNullable = new global::System.Nullable<bool>(Catalog.EmbeddedData.ReadInt32(5484) !=
                                                          0);

                // The identity flag is kept as a raw int and is turned into a bool only at the Int
                // call, with the same non-zero rule as the nullability read.
                int
                    idIdentity = Catalog.EmbeddedData.ReadInt32(5488);

                // The same nullable int is reused: here it becomes the integer column's default
                // value, and later it becomes the fifth column's maximum length, each time after a
                // fresh ResetValue call.
                global::System.Nullable<int> noDefaultValue = default;
                Catalog.NullableIntReset.ResetValue(ref noDefaultValue);

                global::System.Data.Entity.Migrations.Model.ColumnModel
                    idColumn = idBuilder.Int(idNullable, idIdentity != 0, noDefaultValue, default, default, default,
                        Catalog.AnnotationsHolder.Annotations);

                global::System.Data.Entity.Migrations.Builders.ColumnBuilder
                    column2Builder = columnBuilder;

                // A single nullable bool carries every string column's nullable, fixed-length and
                // fourth String argument. Nullable<bool> is a value type, so each assignment from
                // flag copies its current value, and later resets cannot change a setting that has
                // already been captured.
                global::System.Nullable<bool> flag = default;
                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column2Nullable = flag;

                // The maximum length is the stored integer wrapped as a non-null int?, so whatever
                // sits at offset 5492 is passed to String unchanged, including zero or a negative
                // number.
                global::System.Nullable<int>
                    column2MaxLength = new global::System.Nullable<int>(Catalog.EmbeddedData
                                                             .ReadInt32(5492));

                // Resetting again before each capture makes every setting take the resetter's
                // result instead of whatever the previous step left in flag.
                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column2FixedLength = flag;

                // This reset feeds the fourth String argument, which receives flag directly
                // instead of through a named local.
                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                // Each String call passes the three captured settings, then flag, then four
                // defaults and the shared annotations from Catalog.AnnotationsHolder.
                global::System.Data.Entity.Migrations.Model.ColumnModel
                    column2 = column2Builder.String(column2Nullable, column2MaxLength, column2FixedLength, flag, default, default, default, default,
                        Catalog.AnnotationsHolder.Annotations);

                global::System.Data.Entity.Migrations.Builders.ColumnBuilder
                    column3Builder = columnBuilder;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column3Nullable = flag;

                global::System.Nullable<int>
                    column3MaxLength = new global::System.Nullable<int>(
                        Catalog.EmbeddedData.ReadInt32(5496));

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column3FixedLength = flag;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Data.Entity.Migrations.Model.ColumnModel
                    column3 = column3Builder.String(column3Nullable, column3MaxLength, column3FixedLength, flag, default, default, default, default,
                        Catalog.AnnotationsHolder.Annotations);

                global::System.Data.Entity.Migrations.Builders.ColumnBuilder
                    column4Builder = columnBuilder;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column4Nullable = flag;

                global::System.Nullable<int>
                    column4MaxLength = new global::System.Nullable<int>(Catalog.EmbeddedData
                                                             .ReadInt32(5500));

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column4FixedLength = flag;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Data.Entity.Migrations.Model.ColumnModel
                    column4 = column4Builder.String(column4Nullable, column4MaxLength, column4FixedLength, flag, default, default, default, default,
                        Catalog.AnnotationsHolder.Annotations);

                global::System.Data.Entity.Migrations.Builders.ColumnBuilder
                    column5Builder = columnBuilder;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column5Nullable = flag;

                // Column five is the only string column here whose maximum length does not come
                // from embedded data; it takes the reused int? after a fresh ResetValue call.
                Catalog.NullableIntReset.ResetValue(ref noDefaultValue);

                global::System.Nullable<int>
                    column5MaxLength = noDefaultValue;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column5FixedLength = flag;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                // Apart from its maximum length, column five is built exactly like the other
                // string columns, with the same reset-and-capture order for its bool settings.
                global::System.Data.Entity.Migrations.Model.ColumnModel
                    column5 = column5Builder.String(column5Nullable, column5MaxLength, column5FixedLength, flag, default, default, default, default,
                        Catalog.AnnotationsHolder.Annotations);

                global::System.Data.Entity.Migrations.Builders.ColumnBuilder
                    column6Builder = columnBuilder;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column6Nullable = flag;

                global::System.Nullable<int>
                    column6MaxLength = new global::System.Nullable<int>(Catalog.EmbeddedData
                                                              .ReadInt32(5504));

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column6FixedLength = flag;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                // Columns six to nine repeat the column-two pattern, reading their lengths from
                // offsets 5504, 5508, 5512 and 5516.
                global::System.Data.Entity.Migrations.Model.ColumnModel
                    column6 = column6Builder.String(column6Nullable, column6MaxLength, column6FixedLength, flag, default, default, default, default,
                        Catalog.AnnotationsHolder.Annotations);

                global::System.Data.Entity.Migrations.Builders.ColumnBuilder
                    column7Builder = columnBuilder;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column7Nullable = flag;

                global::System.Nullable<int>
                    column7MaxLength = new global::System.Nullable<int>(Catalog.EmbeddedData
                                                              .ReadInt32(5508));

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column7FixedLength = flag;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Data.Entity.Migrations.Model.ColumnModel
                    column7 = column7Builder.String(column7Nullable, column7MaxLength, column7FixedLength, flag, default, default, default, default,
                        Catalog.AnnotationsHolder.Annotations);

                global::System.Data.Entity.Migrations.Builders.ColumnBuilder
                    column8Builder = columnBuilder;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column8Nullable = flag;

                global::System.Nullable<int>
                    column8MaxLength = new global::System.Nullable<int>(Catalog.EmbeddedData
                                                              .ReadInt32(5512));

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column8FixedLength = flag;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Data.Entity.Migrations.Model.ColumnModel
                    column8 = column8Builder.String(column8Nullable, column8MaxLength, column8FixedLength, flag, default, default, default, default,
                        Catalog.AnnotationsHolder.Annotations);

                global::System.Data.Entity.Migrations.Builders.ColumnBuilder
                    column9Builder = columnBuilder;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column9Nullable = flag;

                global::System.Nullable<int>
                    column9MaxLength = new global::System.Nullable<int>(Catalog.EmbeddedData
                                                              .ReadInt32(5516));

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column9FixedLength = flag;

                // This last reset sets flag for the ninth column's fourth String argument, which
                // is read inside the return expression below.
                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                // The container's type arguments fix the column count at nine, so adding or
                // removing a column means changing both this type and the method's return type.
                return new global::Catalog.AboutUsItem<global::System.Data.Entity.Migrations.Model
                    .ColumnModel
                    , global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model
                        .ColumnModel
                    , global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model
                        .ColumnModel
                    , global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model
                        .ColumnModel
                    , global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model
                        .ColumnModel>(idColumn,
                        column2, column3, column4, column5, column6, column7, column8,
                        column9Builder.String(column9Nullable, column9MaxLength, column9FixedLength, flag, default, default, default, default,
                            Catalog.AnnotationsHolder.Annotations));
            }

            /// <summary>
            /// Builds an integer column followed by one string column, with the same steps as the
            /// first two columns of BuildNineColumns but reading from offsets 5520 to 5528.
            /// </summary>
            internal Catalog.ImagePair<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> BuildTwoColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder columnBuilder)
            {
                global::System.Data.Entity.Migrations.Builders.ColumnBuilder
                    idBuilder = columnBuilder;

                // As before, a non-zero stored value makes the integer column nullable.
                global::System.Nullable<bool>
                    idNullable = new global::System.Nullable<bool>(Catalog.EmbeddedData.ReadInt32(5520) !=
                                                          0);

                int
                    idIdentity = Catalog.EmbeddedData.ReadInt32(5524);

                global::System.Nullable<int> noDefaultValue = default;
                Catalog.NullableIntReset.ResetValue(ref noDefaultValue);

                global::System.Data.Entity.Migrations.Model.ColumnModel
                    idColumn = idBuilder.Int(idNullable, idIdentity != 0, noDefaultValue, default, default, default,
                        Catalog.AnnotationsHolder.Annotations);

                global::System.Data.Entity.Migrations.Builders.ColumnBuilder
                    column2Builder = columnBuilder;

                global::System.Nullable<bool> flag = default;
                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column2Nullable = flag;

                global::System.Nullable<int>
                    column2MaxLength = new global::System.Nullable<int>(Catalog.EmbeddedData
                                                             .ReadInt32(5528));

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column2FixedLength = flag;

                // The string column is built inside the return expression, so its fourth argument
                // is this latest value of flag.
                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                // The ImagePair holds the integer column first and the string column second.
                return new global::Catalog.ImagePair<global::System.Data.Entity.Migrations.Model
                    .ColumnModel
                    , global::System.Data.Entity.Migrations.Model.ColumnModel>(idColumn,
                        column2Builder.String(column2Nullable, column2MaxLength, column2FixedLength, flag, default, default, default, default,
                            Catalog.AnnotationsHolder.Annotations));
            }

            /// <summary>
            /// Builds three columns: an integer column, a string column, and a second integer
            /// column, each with its own nullability read from embedded data.
            /// </summary>
            internal Catalog.ImageOrderTriple<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> BuildThreeColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder columnBuilder)
            {
                global::System.Data.Entity.Migrations.Builders.ColumnBuilder
                    idBuilder = columnBuilder;

                global::System.Nullable<bool>
                    idNullable = new global::System.Nullable<bool>(Catalog.EmbeddedData.ReadInt32(5532) !=
                                                          0);

                int
                    idIdentity = Catalog.EmbeddedData.ReadInt32(5536);

                global::System.Nullable<int> noDefaultValue = default;
                Catalog.NullableIntReset.ResetValue(ref noDefaultValue);

                global::System.Data.Entity.Migrations.Model.ColumnModel
                    idColumn = idBuilder.Int(idNullable, idIdentity != 0, noDefaultValue, default, default, default,
                        Catalog.AnnotationsHolder.Annotations);

                global::System.Data.Entity.Migrations.Builders.ColumnBuilder
                    column2Builder = columnBuilder;

                global::System.Nullable<bool> flag = default;
                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column2Nullable = flag;

                global::System.Nullable<int>
                    column2MaxLength = new global::System.Nullable<int>(Catalog.EmbeddedData
                                                             .ReadInt32(5540));

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Nullable<bool>
                    column2FixedLength = flag;

                Catalog.NullableBoolResetter.ResetNullableBool(ref flag);

                global::System.Data.Entity.Migrations.Model.ColumnModel
                    column2 = column2Builder.String(column2Nullable, column2MaxLength, column2FixedLength, flag, default, default, default, default,
                        Catalog.AnnotationsHolder.Annotations);

                global::System.Data.Entity.Migrations.Builders.ColumnBuilder
                    column3Builder = columnBuilder;

                // The third column is an integer column, so its nullability and identity setting
                // are read from the next two offsets with the same non-zero-means-true rule as the
                // first column.
                global::System.Nullable<bool> column3Nullable = new global::System.Nullable<bool>(
                    Catalog.EmbeddedData.ReadInt32(5544) != 0);

                // As with the first column, the identity value stays an int until the Int call
                // turns it into a bool through != 0.
                int
                    column3Identity = Catalog.EmbeddedData.ReadInt32(5548);

                // The default-value int? is reset again before the second Int call, so the third
                // column does not rely on what the first column's call left in it.
                Catalog.NullableIntReset.ResetValue(ref noDefaultValue);

                // The returned ImageOrderTriple holds the first integer column, the string column
                // and the second integer column, in that order.
                return new global::Catalog.ImageOrderTriple<global::System.Data.Entity.Migrations.Model
                    .ColumnModel
                    , global::System.Data.Entity.Migrations.Model.ColumnModel,
                    global::System.Data.Entity.Migrations.Model.ColumnModel>(idColumn, column2,
                    column3Builder.Int(column3Nullable, column3Identity != 0, noDefaultValue, default, default, default,
                        Catalog.AnnotationsHolder.Annotations));
            }
        }
    }
}
