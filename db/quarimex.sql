-- Base quarimex$2013 (MariaDB): tablas y procedimientos que llaman las paginas del modulo r$$.
-- Los argumentos llegan como texto ('' en una variable de sesion vacia): sin sql_mode estricto
-- '' vale 0 en un parametro numerico, como en T-SQL. El modo queda guardado en cada procedimiento.
SET sql_mode = '';
DROP DATABASE IF EXISTS `quarimex$2013`;
CREATE DATABASE `quarimex$2013` CHARACTER SET utf8mb4;
USE `quarimex$2013`;
CREATE USER IF NOT EXISTS 'quarimex'@'127.0.0.1' IDENTIFIED BY 'quarimex';
CREATE USER IF NOT EXISTS 'quarimex'@'localhost' IDENTIFIED BY 'quarimex';
GRANT ALL ON `quarimex$2013`.* TO 'quarimex'@'127.0.0.1', 'quarimex'@'localhost';

-- ---------- nucleo: usuarios, reconocedores, modulos, textos y formatos de pantalla
CREATE TABLE a_usuario     (nusr INT PRIMARY KEY, nomb VARCHAR(60) NOT NULL, cses VARCHAR(40) NOT NULL DEFAULT '');
CREATE TABLE a_reconocedor (nrec INT PRIMARY KEY, nomb VARCHAR(60) NOT NULL, prefijo VARCHAR(10) NOT NULL, subfijo VARCHAR(10) NOT NULL);
CREATE TABLE a_modulo      (nmod INT PRIMARY KEY, nomb VARCHAR(60) NOT NULL);
CREATE TABLE a_texto       (ntex INT PRIMARY KEY, texto VARCHAR(200) NOT NULL);   -- 0: nombre del sistema
CREATE TABLE a_pantalla    (prefijo VARCHAR(10) PRIMARY KEY,
                            m_body VARCHAR(200), m_color VARCHAR(30),            -- scr001 (menu)
                            f_body VARCHAR(200),                                  -- scr002 (formas)
                            a_body VARCHAR(200), a_color VARCHAR(30));            -- scr003 (aplicacion)
CREATE TABLE a_disgraf     (prefijo VARCHAR(10) PRIMARY KEY, prec VARCHAR(10), srec VARCHAR(10), drec VARCHAR(60),
                            mbak VARCHAR(100), mbgc VARCHAR(30), mbox VARCHAR(30), fbak VARCHAR(100), fbgc VARCHAR(30),
                            abak VARCHAR(100), abgc VARCHAR(30), alet VARCHAR(30), mhei INT, mwid INT, meat INT,
                            ahei INT, awid INT, aeat INT, avis INT);
-- listas (valor, texto); atrib: lo que el valor da en HTML (tamano, alineacion, fondo)
CREATE TABLE a_lista       (nord INT AUTO_INCREMENT PRIMARY KEY, nlis VARCHAR(10) NOT NULL, valor VARCHAR(30) NOT NULL,
                            texto VARCHAR(60) NOT NULL, atrib VARCHAR(100) NOT NULL DEFAULT '', UNIQUE (nlis, valor));
CREATE TABLE t_documento   (nmod INT PRIMARY KEY, dflu VARCHAR(100), norm VARCHAR(100), man1 VARCHAR(100),
                            man2 VARCHAR(100), man3 VARCHAR(100));

-- ---------- reportes: grupos, catalogo y definiciones por clave (nmod, nusr, ntra, napl, znt)
CREATE TABLE r_grupo     (nmod INT, ntra INT, nomb VARCHAR(60) NOT NULL, PRIMARY KEY (nmod, ntra));
CREATE TABLE r_catalogo  (nmod INT, ntra INT, napl INT, PRIMARY KEY (nmod, ntra, napl));
CREATE TABLE r_reporte   (nmod INT, nusr INT, ntra INT, napl INT, znt INT, nomb VARCHAR(100) NOT NULL,
                          fuente VARCHAR(64) NOT NULL, rfon VARCHAR(30), rlet VARCHAR(30), rclr VARCHAR(30),
                          rbor VARCHAR(30), rsiz VARCHAR(30), efon VARCHAR(30), elet VARCHAR(30), esiz VARCHAR(30),
                          eclr VARCHAR(30), agrup INT NOT NULL DEFAULT 0, npro INT NOT NULL DEFAULT 0,
                          PRIMARY KEY (nmod, nusr, ntra, napl, znt));
CREATE TABLE r_titulo    (nmod INT, nusr INT, ntra INT, napl INT, znt INT, nsec INT, texto VARCHAR(200) NOT NULL,
                          nlet VARCHAR(30), nsiz VARCHAR(30), nclr VARCHAR(30), PRIMARY KEY (nmod, nusr, ntra, napl, znt, nsec));
CREATE TABLE r_columna   (nmod INT, nusr INT, ntra INT, napl INT, znt INT, nsec INT, titulo VARCHAR(100) NOT NULL,
                          norden INT, nali VARCHAR(30), nact INT, nlet VARCHAR(30), nsiz VARCHAR(30), nclr VARCHAR(30),
                          funi VARCHAR(100) NOT NULL DEFAULT '', nomx VARCHAR(100) NOT NULL, fund VARCHAR(100) NOT NULL DEFAULT '',
                          noma VARCHAR(64) NOT NULL, nval INT NOT NULL DEFAULT 0,
                          c_orden INT, c_siz VARCHAR(30), c_clasif INT NOT NULL DEFAULT 0,     -- clasificacion (param4)
                          c_act VARCHAR(30), c_actA VARCHAR(30), c_actB VARCHAR(30),
                          PRIMARY KEY (nmod, nusr, ntra, napl, znt, nsec));
CREATE TABLE r_condicion (nmod INT, nusr INT, ntra INT, napl INT, znt INT, nsec INT, ncol INT, nlgc INT,
                          valor VARCHAR(200) NOT NULL, ncnj INT, PRIMARY KEY (nmod, nusr, ntra, napl, znt, nsec));
-- tabla resultado del reporte: una celda (ya con su formato) por renglon y columna
CREATE TABLE r_resultado (nmod INT, nusr INT, ntra INT, napl INT, znt INT, nren INT, nsec INT, valor TEXT,
                          PRIMARY KEY (nmod, nusr, ntra, napl, znt, nren, nsec));

DELIMITER //

-- ---------- sesion y navegacion
CREATE PROCEDURE `dt_a$$_$ss`(p_nusr INT)
BEGIN
  UPDATE a_usuario SET cses = UUID() WHERE nusr = p_nusr AND cses = '';
  SELECT nomb, cses FROM a_usuario WHERE nusr = p_nusr;
END //
CREATE PROCEDURE `dt_a$$_$dses`(p_nusr INT)
BEGIN
  UPDATE a_usuario SET cses = '' WHERE nusr = p_nusr;
  SELECT 'Sesion terminada';
END //
CREATE PROCEDURE `dt_a$$_$srec`(p_nrec INT, p_nusr INT)
  SELECT nrec, nomb, nrec = p_nrec FROM a_reconocedor ORDER BY nrec //
CREATE PROCEDURE `dt_a$$_$selrec`(p_nrec INT)
  SELECT prefijo, subfijo FROM a_reconocedor WHERE nrec = p_nrec //
CREATE PROCEDURE `dt_a$$_$smod`(p_nmod INT, p_nusr INT)
  SELECT nmod, nomb, nmod = p_nmod FROM a_modulo ORDER BY nmod //
CREATE PROCEDURE `dt_r$$_$$sgrep`(p_nmod INT, p_nusr INT)
  SELECT ntra, nomb FROM r_grupo WHERE nmod = p_nmod ORDER BY ntra //
CREATE PROCEDURE `dt_t$_t$sdoc`(p_nmod INT, p_clave VARCHAR(100))
  SELECT dflu, norm, man1, man2, man3 FROM t_documento WHERE nmod = p_nmod //
CREATE PROCEDURE `dt_a$$_$recon`(p_ntex INT)
  SELECT texto FROM a_texto WHERE ntex = p_ntex //
CREATE PROCEDURE `dt_a$$_$sis`()
  SELECT texto FROM a_texto WHERE ntex = 0 //
CREATE PROCEDURE `dt_a$_a$m$scr001`(p_pref VARCHAR(10), p_clave VARCHAR(100))
  SELECT m_body, m_color FROM a_pantalla WHERE prefijo = p_pref //
CREATE PROCEDURE `dt_a$_a$f$scr002`(p_pref VARCHAR(10), p_clave VARCHAR(100))
  SELECT f_body FROM a_pantalla WHERE prefijo = p_pref //
CREATE PROCEDURE `dt_a$_a$f$scr003`(p_pref VARCHAR(10), p_clave VARCHAR(100))
  SELECT a_body, a_color FROM a_pantalla WHERE prefijo = p_pref //
CREATE PROCEDURE `dt_a$_z$zzrec_disgraf`(p_pref VARCHAR(10), p_clave VARCHAR(100))
  SELECT prec, srec, drec, mbak, mbgc, mbox, fbak, fbgc, abak, abgc, alet, mhei, mwid, meat, ahei, awid, aeat, avis
    FROM a_disgraf WHERE prefijo = p_pref //
CREATE PROCEDURE `dt_a$_z$zzsrec_base`(p_pref VARCHAR(10))
  SELECT nomb FROM a_reconocedor WHERE prefijo = p_pref //
CREATE PROCEDURE `dt_a$_z$zzsrec_no`(p_pref VARCHAR(10), p_nusr INT)
  SELECT nrec, nomb, prefijo, subfijo FROM a_reconocedor ORDER BY nrec //
-- arbol: modulo (nivel 1), sus grupos (2) y los reportes del catalogo de cada grupo (3)
CREATE PROCEDURE `dt_a$_z$zzseltree_rep`(p_nusr INT)
  SELECT ROW_NUMBER() OVER (ORDER BY nmod, ntra, napl) idc, nivel, texto, nmod, ntra, napl, 0 opc1, 0 antmven
    FROM (SELECT 1 nivel, nomb texto, nmod, 0 ntra, 0 napl FROM a_modulo
          UNION ALL SELECT 2, nomb, nmod, ntra, 0 FROM r_grupo
          UNION ALL SELECT 3, r.nomb, c.nmod, c.ntra, c.napl FROM r_catalogo c
                      JOIN r_reporte r ON r.nmod = 0 AND r.nusr = 0 AND r.ntra = 0 AND r.napl = c.napl AND r.znt = 0) t
   ORDER BY nmod, ntra, napl //

-- ---------- listas
CREATE PROCEDURE r_lista(p_nlis VARCHAR(10))
  SELECT valor, texto FROM a_lista WHERE nlis = p_nlis ORDER BY nord //
CREATE PROCEDURE `dt_a$$_$$letr`()     CALL r_lista('letr') //
CREATE PROCEDURE `dt_a$$_$$color`()    CALL r_lista('color') //
CREATE PROCEDURE `dt_a$$_$$borsiz`()   CALL r_lista('borsiz') //
CREATE PROCEDURE `dt_a$$_$$letsiz`()   CALL r_lista('letsiz') //
CREATE PROCEDURE `dt_a$$_$$fond`()     CALL r_lista('fond') //
CREATE PROCEDURE `dt_a$$_$$alin`()     CALL r_lista('alin') //
CREATE PROCEDURE `dt_a$$_$$activ`()    CALL r_lista('activ') //
CREATE PROCEDURE `dt_a$$_$$numeric`()  CALL r_lista('numeric') //
CREATE PROCEDURE `dt_a$$_$$clasif`()   CALL r_lista('clasif') //
CREATE PROCEDURE `dt_a$$_$$activa`()   CALL r_lista('activa') //
CREATE PROCEDURE `dt_a$$_$$activa_A`() CALL r_lista('activa_A') //
CREATE PROCEDURE `dt_r$$_$$lgcnomb`(p_tipo INT) CALL r_lista(IF(p_tipo = 1, 'cnj', 'lgc')) //

-- ---------- reportes del usuario
-- copia una definicion completa (general, titulos, columnas, condiciones) a otra clave
CREATE PROCEDURE r_copia(s_nmod INT, s_nusr INT, s_ntra INT, s_napl INT, s_znt INT,
                         d_nmod INT, d_nusr INT, d_ntra INT, d_napl INT, d_znt INT, d_nomb VARCHAR(100))
BEGIN
  INSERT INTO r_reporte SELECT d_nmod, d_nusr, d_ntra, d_napl, d_znt, IFNULL(d_nomb, nomb), fuente, rfon, rlet, rclr, rbor, rsiz,
         efon, elet, esiz, eclr, agrup, npro FROM r_reporte
   WHERE nmod = s_nmod AND nusr = s_nusr AND ntra = s_ntra AND napl = s_napl AND znt = s_znt;
  INSERT INTO r_titulo SELECT d_nmod, d_nusr, d_ntra, d_napl, d_znt, nsec, texto, nlet, nsiz, nclr FROM r_titulo
   WHERE nmod = s_nmod AND nusr = s_nusr AND ntra = s_ntra AND napl = s_napl AND znt = s_znt;
  INSERT INTO r_columna SELECT d_nmod, d_nusr, d_ntra, d_napl, d_znt, nsec, titulo, norden, nali, nact, nlet, nsiz, nclr,
         funi, nomx, fund, noma, nval, c_orden, c_siz, c_clasif, c_act, c_actA, c_actB FROM r_columna
   WHERE nmod = s_nmod AND nusr = s_nusr AND ntra = s_ntra AND napl = s_napl AND znt = s_znt;
  INSERT INTO r_condicion SELECT d_nmod, d_nusr, d_ntra, d_napl, d_znt, nsec, ncol, nlgc, valor, ncnj FROM r_condicion
   WHERE nmod = s_nmod AND nusr = s_nusr AND ntra = s_ntra AND napl = s_napl AND znt = s_znt;
END //
-- borra una definicion completa
CREATE PROCEDURE r_borra(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
BEGIN
  DELETE FROM r_reporte   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt;
  DELETE FROM r_titulo    WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt;
  DELETE FROM r_columna   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt;
  DELETE FROM r_condicion WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt;
  DELETE FROM r_resultado WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt;
END //
-- copia al usuario cada reporte del catalogo del grupo que aun no tiene
CREATE PROCEDURE `dt_r$$_$$cpyrep`(p_nmod INT, p_nusr INT, p_ntra INT)
BEGIN
  DECLARE v_napl INT;
  DECLARE v_n INT DEFAULT 0;
  DECLARE v_fin INT DEFAULT 0;
  DECLARE cur CURSOR FOR SELECT c.napl FROM r_catalogo c WHERE c.nmod = p_nmod AND c.ntra = p_ntra
     AND NOT EXISTS (SELECT 1 FROM r_reporte r WHERE r.nmod = p_nmod AND r.nusr = p_nusr AND r.ntra = p_ntra
                        AND r.napl = c.napl AND r.znt = 0);
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_fin = 1;
  OPEN cur;
  copia: LOOP
    FETCH cur INTO v_napl;
    IF v_fin THEN LEAVE copia; END IF;
    CALL r_copia(0, 0, 0, v_napl, 0, p_nmod, p_nusr, p_ntra, v_napl, 0, NULL);
    SET v_n = v_n + 1;
  END LOOP;
  CLOSE cur;
  SELECT CONCAT('Reportes copiados: ', v_n);
END //
CREATE PROCEDURE `dt_r$$_$$sreport`(p_nmod INT, p_nusr INT, p_ntra INT, p_znt INT)
  SELECT napl, nomb, CONCAT(ntra, ':', napl) FROM r_reporte
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND znt = p_znt ORDER BY napl //
CREATE PROCEDURE `dt_r$$_$$sreport_1`(p_nmod INT, p_nusr INT, p_ntra INT, p_znt INT)
  CALL `dt_r$$_$$sreport`(p_nmod, p_nusr, p_ntra, p_znt) //
CREATE PROCEDURE `dt_r$$_$$sreport_i`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  SELECT napl, nomb FROM r_reporte WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt //
-- nueva version propia a partir de la copia de trabajo
CREATE PROCEDURE `dt_r$$_$$crever`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_nomb VARCHAR(100))
BEGIN
  DECLARE v_nver INT;
  SELECT IFNULL(MAX(napl), 0) + 1 INTO v_nver FROM r_reporte
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND znt = 1;
  CALL r_copia(p_nmod, p_nusr, p_ntra, p_napl, 0, p_nmod, p_nusr, p_ntra, v_nver, 1, p_nomb);
  IF NOT EXISTS (SELECT 1 FROM r_reporte WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra
                          AND napl = v_nver AND znt = 1) THEN
    SELECT CONCAT('No existe el reporte ', p_napl);
  ELSE
    SELECT CONCAT('Se creo la version ', v_nver, ': ', p_nomb);
  END IF;
END //
CREATE PROCEDURE `dt_r$$_$$delver`(p_nmod INT, p_nusr INT, p_ntra INT, p_nver INT)
BEGIN
  CALL r_borra(p_nmod, p_nusr, p_ntra, p_nver, 1);
  SELECT CONCAT('Version borrada: ', p_nver);
END //

-- ---------- parametros: formato general
CREATE PROCEDURE `dt_r$$_$$gener`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  SELECT rfon, rlet, rclr, rbor, rsiz, efon, elet, esiz, eclr, agrup, npro FROM r_reporte
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt //
CREATE PROCEDURE `dt_r$$_$$updgen`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT,
         p_rfon VARCHAR(30), p_rlet VARCHAR(30), p_rclr VARCHAR(30), p_rbor VARCHAR(30), p_rsiz VARCHAR(30),
         p_efon VARCHAR(30), p_elet VARCHAR(30), p_esiz VARCHAR(30), p_eclr VARCHAR(30), p_agrup INT, p_npro INT)
BEGIN
  UPDATE r_reporte SET rfon = p_rfon, rlet = p_rlet, rclr = p_rclr, rbor = p_rbor, rsiz = p_rsiz, efon = p_efon,
         elet = p_elet, esiz = p_esiz, eclr = p_eclr, agrup = p_agrup, npro = p_npro
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt;
  SELECT 'Formato actualizado';
END //

-- ---------- parametros: titulos
CREATE PROCEDURE `dt_r$$_$$titsel`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  SELECT nsec, texto, nlet, nsiz, nclr FROM r_titulo
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt ORDER BY nsec //
CREATE PROCEDURE `dt_r$$_$$titdel`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  SELECT nsec, CONCAT(nsec, ' ', texto) FROM r_titulo
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt ORDER BY nsec //
CREATE PROCEDURE `dt_r$$_$$instit`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT, p_nsec INT,
         p_texto VARCHAR(200), p_nlet VARCHAR(30), p_nsiz VARCHAR(30), p_nclr VARCHAR(30))
BEGIN
  INSERT INTO r_titulo SELECT p_nmod, p_nusr, p_ntra, p_napl, p_znt, IFNULL(MAX(nsec), 0) + 1, p_texto, p_nlet, p_nsiz, p_nclr
    FROM r_titulo WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt;
  SELECT 'Titulo agregado';
END //
CREATE PROCEDURE `dt_r$$_$$updtit`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT, p_nsec INT,
         p_texto VARCHAR(200), p_nlet VARCHAR(30), p_nsiz VARCHAR(30), p_nclr VARCHAR(30))
BEGIN
  UPDATE r_titulo SET texto = p_texto, nlet = p_nlet, nsiz = p_nsiz, nclr = p_nclr
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt AND nsec = p_nsec;
  SELECT 'Titulo actualizado';
END //
CREATE PROCEDURE `dt_r$$_$$deltit`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT, p_nsec INT)
BEGIN
  DELETE FROM r_titulo
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt AND nsec = p_nsec;
  SELECT 'Titulo borrado';
END //

-- ---------- parametros: columnas y clasificacion
CREATE PROCEDURE `dt_r$$_$$colsel`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  SELECT nsec, titulo, norden, nali, nact, nlet, nsiz, nclr, funi, nomx, fund, noma, nval FROM r_columna
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt ORDER BY nsec //
CREATE PROCEDURE `dt_r$$_$$updcol`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT, p_nsec INT,
         p_norden INT, p_nali VARCHAR(30), p_nact INT, p_nlet VARCHAR(30), p_nsiz VARCHAR(30), p_nclr VARCHAR(30),
         p_titulo VARCHAR(100), p_funi VARCHAR(100), p_nomx VARCHAR(100), p_abcd VARCHAR(100), p_nval INT)
BEGIN
  UPDATE r_columna SET norden = p_norden, nali = p_nali, nact = p_nact, nlet = p_nlet, nsiz = p_nsiz, nclr = p_nclr,
         titulo = p_titulo, funi = p_funi, nomx = p_nomx, nval = p_nval
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt AND nsec = p_nsec;
  SELECT 'Columna actualizada';
END //
CREATE PROCEDURE `dt_r$$_$$colsel_c`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  SELECT nsec, titulo, c_orden, c_siz, c_clasif, c_act, c_actA, c_actB FROM r_columna
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt ORDER BY nsec //
CREATE PROCEDURE `dt_r$$_$$updcol_c`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT, p_nsec INT,
         p_orden INT, p_siz VARCHAR(30), p_clasif INT, p_act VARCHAR(30), p_actA VARCHAR(30), p_actB VARCHAR(30))
BEGIN
  UPDATE r_columna SET c_orden = p_orden, c_siz = p_siz, c_clasif = p_clasif, c_act = p_act, c_actA = p_actA, c_actB = p_actB
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt AND nsec = p_nsec;
  SELECT 'Clasificacion actualizada';
END //

-- ---------- parametros: condiciones (where)
CREATE PROCEDURE `dt_r$$_$werenca`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  SELECT nsec, titulo FROM r_columna
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt ORDER BY nsec //
CREATE PROCEDURE `dt_r$$_$$wersel`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  SELECT w.nsec, w.ncol, c.titulo, o.texto, w.valor, j.texto FROM r_condicion w
    LEFT JOIN r_columna c ON c.nmod = w.nmod AND c.nusr = w.nusr AND c.ntra = w.ntra AND c.napl = w.napl
                         AND c.znt = w.znt AND c.nsec = w.ncol
    LEFT JOIN a_lista o ON o.nlis = 'lgc' AND o.valor = w.nlgc
    LEFT JOIN a_lista j ON j.nlis = 'cnj' AND j.valor = w.ncnj
   WHERE w.nmod = p_nmod AND w.nusr = p_nusr AND w.ntra = p_ntra AND w.napl = p_napl AND w.znt = p_znt ORDER BY w.nsec //
CREATE PROCEDURE `dt_r$$_$$werdel`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  SELECT w.nsec, CONCAT(w.nsec, ': ', IFNULL(c.titulo, w.ncol), ' ', IFNULL(o.texto, ''), ' ', w.valor) FROM r_condicion w
    LEFT JOIN r_columna c ON c.nmod = w.nmod AND c.nusr = w.nusr AND c.ntra = w.ntra AND c.napl = w.napl
                         AND c.znt = w.znt AND c.nsec = w.ncol
    LEFT JOIN a_lista o ON o.nlis = 'lgc' AND o.valor = w.nlgc
   WHERE w.nmod = p_nmod AND w.nusr = p_nusr AND w.ntra = p_ntra AND w.napl = p_napl AND w.znt = p_znt ORDER BY w.nsec //
CREATE PROCEDURE `dt_r$$_$$updwer`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT, p_ind INT,
         p_ncol INT, p_nlgc INT, p_valor VARCHAR(200), p_ncnj INT)
BEGIN
  IF p_ind = 0 THEN
    INSERT INTO r_condicion SELECT p_nmod, p_nusr, p_ntra, p_napl, p_znt, IFNULL(MAX(nsec), 0) + 1, p_ncol, p_nlgc, p_valor, p_ncnj
      FROM r_condicion WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt;
  ELSE
    UPDATE r_condicion SET ncol = p_ncol, nlgc = p_nlgc, valor = p_valor, ncnj = p_ncnj
     WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt AND nsec = p_ind;
  END IF;
  SELECT 'Condicion guardada';
END //
CREATE PROCEDURE `dt_r$$_$$delwer`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT, p_ind INT)
BEGIN
  DELETE FROM r_condicion
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt AND nsec = p_ind;
  SELECT 'Condicion borrada';
END //

-- ---------- motor del reporte
CREATE PROCEDURE `dt_r$$_$$verify`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  SELECT EXISTS (SELECT 1 FROM information_schema.tables WHERE table_schema = DATABASE() AND table_name = r.fuente), r.fuente
    FROM r_reporte r WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt //
-- arma el reporte en r_resultado: columnas activas en su orden, FROM la fuente, WHERE las condiciones
-- (el valor se lee de r_condicion, nunca se pega en el texto), DISTINCT si agrup, ORDER BY la clasificacion
CREATE PROCEDURE `dt_r$$_$xproc_A`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
BEGIN
  DECLARE v_fuente VARCHAR(64);
  DECLARE v_agrup INT;
  DECLARE v_clave TEXT DEFAULT CONCAT('nmod = ', p_nmod, ' AND nusr = ', p_nusr, ' AND ntra = ', p_ntra,
                                      ' AND napl = ', p_napl, ' AND znt = ', p_znt);
  DECLARE v_sel, v_caso, v_osel, v_orden, v_donde TEXT;
  DELETE FROM r_resultado WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt;
  SELECT fuente, agrup INTO v_fuente, v_agrup FROM r_reporte
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt;
  SELECT GROUP_CONCAT(CONCAT(funi, nomx, fund, ' AS c', nsec) ORDER BY norden, nsec SEPARATOR ', '),
         GROUP_CONCAT(CONCAT(' WHEN ', nsec, ' THEN t.c', nsec) SEPARATOR '')
    INTO v_sel, v_caso FROM r_columna
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt AND nact = 1;
  SELECT GROUP_CONCAT(CONCAT(', ', funi, nomx, fund, ' AS o', nsec) SEPARATOR ''),
         GROUP_CONCAT(CONCAT('o', nsec, IF(c_clasif = 2, ' DESC', ' ASC')) ORDER BY c_orden, nsec SEPARATOR ', ')
    INTO v_osel, v_orden FROM r_columna
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt AND c_clasif <> 0;
  SELECT GROUP_CONCAT(CONCAT(IFNULL(j.texto, 'AND'), ' ', c.funi, c.nomx, c.fund, ' ', IFNULL(o.texto, '='),
                             ' (SELECT valor FROM r_condicion WHERE ', v_clave, ' AND nsec = ', w.nsec, ')')
                      ORDER BY w.nsec SEPARATOR ' ')
    INTO v_donde FROM r_condicion w
    JOIN r_columna c ON c.nmod = w.nmod AND c.nusr = w.nusr AND c.ntra = w.ntra AND c.napl = w.napl
                    AND c.znt = w.znt AND c.nsec = w.ncol
    LEFT JOIN a_lista o ON o.nlis = 'lgc' AND o.valor = w.nlgc
    LEFT JOIN a_lista j ON j.nlis = 'cnj' AND j.valor = w.ncnj
   WHERE w.nmod = p_nmod AND w.nusr = p_nusr AND w.ntra = p_ntra AND w.napl = p_napl AND w.znt = p_znt;
  IF v_sel IS NOT NULL AND EXISTS (SELECT 1 FROM information_schema.tables
                                    WHERE table_schema = DATABASE() AND table_name = v_fuente) THEN
    SET @r_sql = CONCAT('INSERT INTO r_resultado SELECT ', p_nmod, ', ', p_nusr, ', ', p_ntra, ', ', p_napl, ', ', p_znt,
        ', t.nren, c.nsec, CASE c.nsec', v_caso, ' END FROM (SELECT ROW_NUMBER() OVER (',
        IF(v_orden IS NULL, '', CONCAT('ORDER BY ', v_orden)), ') nren, x.* FROM (SELECT ', IF(v_agrup = 1, 'DISTINCT ', ''),
        v_sel, IFNULL(v_osel, ''), ' FROM `', v_fuente, '`',
        IF(v_donde IS NULL, '', CONCAT(' WHERE ', SUBSTRING(v_donde, LOCATE(' ', v_donde) + 1))),
        ') x) t JOIN r_columna c ON c.', REPLACE(v_clave, ' AND ', ' AND c.'), ' AND c.nact = 1');
    PREPARE r_stmt FROM @r_sql;
    EXECUTE r_stmt;
    DEALLOCATE PREPARE r_stmt;
    -- formato de cada celda: alineacion, letra, tamano y color de su columna; numerica con dos decimales
    UPDATE r_resultado r
      JOIN r_columna c ON c.nmod = r.nmod AND c.nusr = r.nusr AND c.ntra = r.ntra AND c.napl = r.napl
                      AND c.znt = r.znt AND c.nsec = r.nsec
      LEFT JOIN a_lista a ON a.nlis = 'alin' AND a.valor = c.nali
      LEFT JOIN a_lista l ON l.nlis = 'letr' AND l.valor = c.nlet
      LEFT JOIN a_lista s ON s.nlis = 'borsiz' AND s.valor = c.nsiz
       SET r.valor = CONCAT('align=', IFNULL(a.atrib, 'left'), ' style="font-family:', IFNULL(l.texto, 'Arial'),
                            '; font-size:', IFNULL(s.atrib, '12px'), '; color:', IFNULL(c.nclr, 'black'), '">',
                            IF(c.nval = 1, FORMAT(r.valor, 2), IFNULL(r.valor, '')))
     WHERE r.nmod = p_nmod AND r.nusr = p_nusr AND r.ntra = p_ntra AND r.napl = p_napl AND r.znt = p_znt;
  END IF;
  CALL `dt_r$$_$$g_rec_r0`(p_nmod, p_nusr, p_ntra, p_napl, p_znt);
END //
CREATE PROCEDURE `dt_r$$_$$g_rec_r0`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  SELECT COUNT(DISTINCT nren) FROM r_resultado
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt //
-- una columna por columna activa; r_pivote arma la consulta sobre la tabla que se le indica
CREATE PROCEDURE r_pivote(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT, p_dato TEXT, p_desde TEXT)
BEGIN
  DECLARE v_cols TEXT;
  SELECT GROUP_CONCAT(CONCAT('MAX(CASE WHEN nsec = ', nsec, ' THEN ', p_dato, ' END) AS c', nsec) ORDER BY norden, nsec SEPARATOR ', ')
    INTO v_cols FROM r_columna
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt AND nact = 1;
  SET @r_sql = CONCAT('SELECT ', IFNULL(v_cols, '''''  AS c0'), ' FROM ', p_desde, ' nmod = ', p_nmod, ' AND nusr = ', p_nusr,
                      ' AND ntra = ', p_ntra, ' AND napl = ', p_napl, ' AND znt = ', p_znt,
                      IF(v_cols IS NULL, ' AND 0', ''), IF(p_dato = 'valor', ' GROUP BY nren ORDER BY nren', ''));
  PREPARE r_stmt FROM @r_sql;
  EXECUTE r_stmt;
  DEALLOCATE PREPARE r_stmt;
END //
CREATE PROCEDURE `dt_r$$_$$g_rec_r2`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT, p_pag INT, p_rxp INT)
  CALL r_pivote(p_nmod, p_nusr, p_ntra, p_napl, p_znt, 'valor',
                CONCAT('r_resultado WHERE nren BETWEEN ', p_pag * p_rxp - p_rxp + 1, ' AND ', p_pag * p_rxp, ' AND')) //
CREATE PROCEDURE `dt_r$$_$$repenc`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  CALL r_pivote(p_nmod, p_nusr, p_ntra, p_napl, p_znt, 'titulo', 'r_columna WHERE nact = 1 AND') //
CREATE PROCEDURE `dt_r$$_$titulo`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  SELECT CONCAT('<font style="font-family:', IFNULL(l.texto, 'Arial'), '; font-size:', IFNULL(s.atrib, '12px'),
                '; color:', IFNULL(t.nclr, 'black'), '">', t.texto, '</font>')
    FROM r_titulo t
    LEFT JOIN a_lista l ON l.nlis = 'letr' AND l.valor = t.nlet
    LEFT JOIN a_lista s ON s.nlis = 'borsiz' AND s.valor = t.nsiz
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt ORDER BY nsec //
CREATE PROCEDURE `dt_r$$_$$fond`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  SELECT IFNULL(f.atrib, '') FROM r_reporte r LEFT JOIN a_lista f ON f.nlis = 'fond' AND f.valor = r.rfon
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt //
CREATE PROCEDURE `dt_r$$_$$tbody`(p_nmod INT, p_nusr INT, p_ntra INT, p_napl INT, p_znt INT)
  SELECT CONCAT('<table border="', IFNULL(r.rbor, 1), '" cellpadding="3" style="font-family:', IFNULL(rl.texto, 'Arial'),
                '; color:', IFNULL(r.rclr, 'black'), '; font-size:', IFNULL(rs.atrib, 'small'), '"><tbody><tr style="background-color:',
                IFNULL(r.efon, 'silver'), '; font-family:', IFNULL(el.texto, 'Arial'), '; font-size:', IFNULL(es.atrib, 'small'),
                '; color:', IFNULL(r.eclr, 'black'), '">')
    FROM r_reporte r
    LEFT JOIN a_lista rl ON rl.nlis = 'letr' AND rl.valor = r.rlet
    LEFT JOIN a_lista rs ON rs.nlis = 'letsiz' AND rs.valor = r.rsiz
    LEFT JOIN a_lista el ON el.nlis = 'letr' AND el.valor = r.elet
    LEFT JOIN a_lista es ON es.nlis = 'letsiz' AND es.valor = r.esiz
   WHERE nmod = p_nmod AND nusr = p_nusr AND ntra = p_ntra AND napl = p_napl AND znt = p_znt //

DELIMITER ;
