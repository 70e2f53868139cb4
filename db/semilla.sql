-- Datos iniciales de quarimex$2013: un usuario, un reconocedor (r$$, rep), un modulo con un grupo de
-- reportes, la tabla de ventas, tres reportes de catalogo (uno sobre una tabla que no existe) y las listas.
SET sql_mode = '';
USE `quarimex$2013`;

INSERT INTO a_usuario VALUES (1, 'Administrador', '');
INSERT INTO a_reconocedor VALUES (1, 'Reportes', 'r$$', 'rep');
INSERT INTO a_modulo VALUES (1, 'Ventas');
INSERT INTO a_texto VALUES (0, 'Quarimex 2013 - Sistema Empresarial'), (1, 'Modulo'), (2, 'Grupo'), (3, 'Reporte'), (4, 'Reportes');
INSERT INTO a_pantalla VALUES ('r$$', 'bgcolor="#E8EEF4" leftmargin="4"', 'LightSteelBlue',
                               'bgcolor="#F0F4F8" text="#1F3A5F"', 'bgcolor="#F5F8FB"', 'Navy');
INSERT INTO a_disgraf VALUES ('r$$', 'r$$', 'rep', 'Reportes', '', '#E8EEF4', 'LightSteelBlue', '', '#FFFFFF',
                              '', '#FFFFFF', 'Arial', 600, 300, 0, 500, 900, 0, 1);
INSERT INTO t_documento VALUES (1, 'rep_diagrama_flujo.txt', 'rep_normatividad.txt', 'rep_manual_1.txt',
                                'rep_manual_2.txt', 'rep_manual_3.txt');

INSERT INTO a_lista (nlis, valor, texto, atrib) VALUES
 ('letr', '1', 'Arial', ''), ('letr', '2', 'Verdana', ''), ('letr', '3', 'Courier New', ''),
 ('letr', '4', 'Times New Roman', ''), ('letr', '5', 'Tahoma', ''),
 ('color', 'black', 'Negro', ''), ('color', 'navy', 'Azul marino', ''), ('color', 'blue', 'Azul', ''),
 ('color', 'maroon', 'Guinda', ''), ('color', 'green', 'Verde', ''), ('color', 'red', 'Rojo', ''),
 ('color', 'gray', 'Gris', ''), ('color', 'silver', 'Plata', ''), ('color', 'white', 'Blanco', ''),
 ('borsiz', '0', '0', '10px'), ('borsiz', '1', '1', '12px'), ('borsiz', '2', '2', '14px'),
 ('borsiz', '3', '3', '16px'), ('borsiz', '4', '4', '18px'), ('borsiz', '5', '5', '20px'),
 ('letsiz', '1', '1', 'x-small'), ('letsiz', '2', '2', 'small'), ('letsiz', '3', '3', 'medium'), ('letsiz', '4', '4', 'large'),
 ('letsiz', '5', '5', 'x-large'), ('letsiz', '6', '6', 'xx-large'), ('letsiz', '7', '7', '48px'),
 ('fond', '1', 'Blanco', 'bgcolor="#FFFFFF"'), ('fond', '2', 'Gris', 'bgcolor="#EEEEEE"'),
 ('fond', '3', 'Azul claro', 'bgcolor="#E8EEF4"'), ('fond', '4', 'Crema', 'bgcolor="#FFF8E7"'),
 ('alin', '1', 'Izquierda', 'left'), ('alin', '2', 'Centro', 'center'), ('alin', '3', 'Derecha', 'right'),
 ('activ', '0', 'No', ''), ('activ', '1', 'Si', ''),
 ('numeric', '0', 'Texto', ''), ('numeric', '1', 'Numero', ''),
 ('clasif', '0', 'Ninguna', ''), ('clasif', '1', 'Ascendente', ''), ('clasif', '2', 'Descendente', ''),
 ('activa', '0', 'No', ''), ('activa', '1', 'Si', ''),
 ('activa_A', '0', 'No', ''), ('activa_A', '1', 'Si', ''),
 ('lgc', '1', '=', ''), ('lgc', '2', '<>', ''), ('lgc', '3', '>', ''), ('lgc', '4', '<', ''),
 ('lgc', '5', '>=', ''), ('lgc', '6', '<=', ''), ('lgc', '7', 'LIKE', ''),
 ('cnj', '1', 'AND', ''), ('cnj', '2', 'OR', '');

-- fuente de los reportes: 30 ventas (dos paginas de 20)
CREATE TABLE ventas (folio INT PRIMARY KEY, fecha DATE, cliente VARCHAR(40), producto VARCHAR(40), cantidad INT,
                     importe DECIMAL(12,2));
INSERT INTO ventas WITH RECURSIVE n (i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 30)
SELECT i, '2013-01-01' + INTERVAL 3 * i DAY,
       ELT(1 + i MOD 4, 'Abarrotes Lupita', 'Comercial del Norte', 'Distribuidora Sur', 'Farmacia Central'),
       ELT(1 + i MOD 3, 'Papel', 'Tinta', 'Carpetas'), 1 + i MOD 7, (1 + i MOD 7) * ELT(1 + i MOD 3, 85.5, 230, 42.75)
  FROM n;

INSERT INTO r_grupo VALUES (1, 1, 'Reportes de ventas');
INSERT INTO r_catalogo VALUES (1, 1, 1), (1, 1, 2), (1, 1, 3);
-- plantillas del catalogo en la clave (0, 0, 0, napl, 0)
INSERT INTO r_reporte VALUES
 (0, 0, 0, 1, 0, 'Ventas por cliente', 'ventas', '1', '1', 'black', '1', '2', 'silver', '1', '2', 'navy', 0, 0),
 (0, 0, 0, 2, 0, 'Ventas por producto', 'ventas', '3', '2', 'black', '1', '2', 'navy', '2', '2', 'white', 0, 0),
 (0, 0, 0, 3, 0, 'Existencias', 'inventario', '1', '1', 'black', '1', '2', 'silver', '1', '2', 'navy', 0, 0);
INSERT INTO r_titulo VALUES
 (0, 0, 0, 1, 0, 1, 'Quarimex', '1', '4', 'navy'), (0, 0, 0, 1, 0, 2, 'Ventas por cliente', '1', '2', 'black'),
 (0, 0, 0, 2, 0, 1, 'Quarimex', '1', '4', 'navy'), (0, 0, 0, 2, 0, 2, 'Ventas por producto', '1', '2', 'black'),
 (0, 0, 0, 3, 0, 1, 'Existencias', '1', '4', 'navy');
INSERT INTO r_columna VALUES
 (0, 0, 0, 1, 0, 1, 'Folio',    1, '3', 1, '1', '1', 'black', '', 'folio',    '', 'folio',    0, 1, '1', 1, '0', '0', '0'),
 (0, 0, 0, 1, 0, 2, 'Cliente',  2, '1', 1, '1', '1', 'black', '', 'cliente',  '', 'cliente',  0, 2, '1', 0, '0', '0', '0'),
 (0, 0, 0, 1, 0, 3, 'Producto', 3, '1', 1, '1', '1', 'black', '', 'producto', '', 'producto', 0, 3, '1', 0, '0', '0', '0'),
 (0, 0, 0, 1, 0, 4, 'Cantidad', 4, '3', 1, '1', '1', 'black', '', 'cantidad', '', 'cantidad', 0, 4, '1', 0, '0', '0', '0'),
 (0, 0, 0, 1, 0, 5, 'Importe',  5, '3', 1, '1', '1', 'navy',  '', 'importe',  '', 'importe',  1, 5, '1', 0, '0', '0', '0'),
 (0, 0, 0, 1, 0, 6, 'Fecha',    6, '2', 0, '1', '1', 'black', '', 'fecha',    '', 'fecha',    0, 6, '1', 0, '0', '0', '0'),
 (0, 0, 0, 2, 0, 1, 'Producto', 1, '1', 1, '2', '1', 'black', '', 'producto', '', 'producto', 0, 1, '1', 1, '0', '0', '0'),
 (0, 0, 0, 2, 0, 2, 'Cliente',  2, '1', 1, '2', '1', 'black', '', 'cliente',  '', 'cliente',  0, 3, '1', 0, '0', '0', '0'),
 (0, 0, 0, 2, 0, 3, 'Importe',  3, '3', 1, '2', '1', 'black', '', 'importe',  '', 'importe',  1, 2, '1', 2, '0', '0', '0'),
 (0, 0, 0, 3, 0, 1, 'Articulo', 1, '1', 1, '1', '1', 'black', '', 'articulo', '', 'articulo', 0, 1, '1', 0, '0', '0', '0');
INSERT INTO r_condicion VALUES (0, 0, 0, 1, 0, 1, 4, 5, '1', 1), (0, 0, 0, 2, 0, 1, 3, 3, '0', 1);
