-- PostgreSQL stand-in for the SQL Server database: the tables the screens share and one function
-- per stored procedure, named as the program calls them (see stubs/SqlClient.cs for the EXEC
-- translation). Re-runnable: it drops and creates the public schema.
DROP SCHEMA IF EXISTS public CASCADE;
CREATE SCHEMA public;

-- Masters
CREATE TABLE m_user (user_id text PRIMARY KEY, password text NOT NULL, user_name text, leader_flag integer NOT NULL DEFAULT 0);
CREATE TABLE m_location (location_id text PRIMARY KEY);
CREATE TABLE m_item_location (part_no text, location_id text, PRIMARY KEY (part_no, location_id));
CREATE TABLE m_kanban_type (kanban_code text PRIMARY KEY, kanban_name text);
CREATE TABLE m_kanban (
    kanban_code text, kanban_class text, remainder_class text, part_no text, serial_no text, qty numeric,
    status integer NOT NULL DEFAULT 0, updated_by text, updated_at timestamp,
    PRIMARY KEY (kanban_code, kanban_class, part_no, serial_no));
CREATE TABLE m_bom (fg_parts text, part_no text, PRIMARY KEY (fg_parts, part_no));

-- Stock and movements
CREATE TABLE t_stock (
    part_no text, serial_no text, location_id text, qty numeric NOT NULL DEFAULT 0,
    kanban_code text, kanban_class text, remainder_class text, updated_by text, updated_at timestamp,
    PRIMARY KEY (part_no, serial_no));
CREATE TABLE t_inbound (
    id serial PRIMARY KEY, kind text, part_no text, location_id text, serial_no text, qty numeric,
    kanban_code text, kanban_class text, remainder_class text, user_id text, created_at timestamp DEFAULT now());
CREATE TABLE t_outbound (
    id serial PRIMARY KEY, kind text, part_no text, serial_no text, qty numeric,
    kanban_code text, kanban_class text, remainder_class text, user_id text, created_at timestamp DEFAULT now());
CREATE TABLE t_store_outbound (
    id serial PRIMARY KEY, store_kanban text, store_parts_no text, store_serial_no text, store_qty numeric, store_status text,
    pickup_kanban text, pickup_parts_no text, pickup_serial_no text, pickup_qty numeric, pickup_status text,
    user_id text, created_at timestamp DEFAULT now());
CREATE TABLE t_production_inbound (
    id serial PRIMARY KEY, parts_no text, line text, fg_parts text, serial_no text, qty numeric, status_serial text,
    user_id text, kanban_code text, kanban_class text, remainder_class text, fg_parts_kanban text,
    status integer NOT NULL DEFAULT 1, created_at timestamp DEFAULT now());
CREATE TABLE t_production_outbound (
    id serial PRIMARY KEY, parts_no text, line text, fg_parts text, serial_no text, qty numeric, status_serial text,
    user_id text, kanban_code text, kanban_class text, remainder_class text, fg_parts_kanban text, created_at timestamp DEFAULT now());
CREATE TABLE t_kanban_transfer (
    id serial PRIMARY KEY,
    temp_kanban text, temp_parts_no text, temp_serial_no text, temp_qty numeric, temp_status text,
    temp_kanban_code text, temp_kanban_class text, temp_remainder_class text,
    normal_kanban text, normal_parts_no text, normal_serial_no text, normal_qty numeric, normal_status text,
    normal_kanban_code text, normal_kanban_class text, normal_remainder_class text,
    user_id text, created_at timestamp DEFAULT now());
CREATE TABLE t_stock_change (
    id serial PRIMARY KEY, part_no text, serial_no text, from_location text, to_location text, qty numeric,
    user_id text, created_at timestamp DEFAULT now());
CREATE TABLE t_stock_taking (
    taking_month text, item_id text, location_id text, qty numeric, st_qty numeric NOT NULL DEFAULT 0,
    confirmed integer NOT NULL DEFAULT 0, updated_by text, updated_at timestamp,
    PRIMARY KEY (taking_month, item_id, location_id));
CREATE TABLE t_inspection_schedule (
    prod_schd_id serial PRIMARY KEY, plan_date date, s_name text, parts_no text, qty numeric,
    status text DEFAULT 'Not Started', act_qty numeric DEFAULT 0, updated_by text, updated_at timestamp);
CREATE TABLE t_inspection_detail (
    id serial PRIMARY KEY, prod_schd_id integer, parts_no text, serial_no text, qty numeric, status text,
    user_id text, kanban_code text, kanban_class text, remainder_class text, created_at timestamp DEFAULT now());
CREATE TABLE t_kb_record (
    id serial PRIMARY KEY, pds_no text, ht_id text, user_name text, log_date text, log_time text,
    customer_kb text, customer_qty text, skt_kb text, skt_qty text, result_kb text, result_qt text, approve text,
    skt_kb_serial text, customer_name text, created_at timestamp DEFAULT now());

-- Users
CREATE FUNCTION sp_get_User(userID text, password text) RETURNS TABLE (user_id text, user_name text) LANGUAGE sql AS $$
    SELECT u.user_id, u.user_name FROM m_user u WHERE u.user_id = sp_get_User.userID AND u.password = sp_get_User.password;
$$;

CREATE FUNCTION sp_get_User_Leader(userID text) RETURNS TABLE (user_id text, user_name text) LANGUAGE sql AS $$
    SELECT u.user_id, u.user_name FROM m_user u WHERE u.user_id = sp_get_User_Leader.userID AND u.leader_flag = 1;
$$;

-- Masters
CREATE FUNCTION sp_get_location(location text) RETURNS TABLE (location_id text) LANGUAGE sql AS $$
    SELECT l.location_id FROM m_location l WHERE l.location_id = sp_get_location.location;
$$;

CREATE FUNCTION sp_get_item_location(partNo text, location text) RETURNS TABLE (part_no text, location_id text) LANGUAGE sql AS $$
    SELECT i.part_no, i.location_id FROM m_item_location i WHERE i.part_no = partNo AND i.location_id = sp_get_item_location.location;
$$;

CREATE FUNCTION sp_get_kanban_code(kanbanCode text) RETURNS TABLE (kanban_code text, kanban_name text) LANGUAGE sql AS $$
    SELECT t.kanban_code, t.kanban_name FROM m_kanban_type t WHERE t.kanban_code = kanbanCode;
$$;

CREATE FUNCTION sp_get_Production_Inbound_BOM(fgParts text, partNo text) RETURNS TABLE (fg_parts text, part_no text) LANGUAGE sql AS $$
    SELECT b.fg_parts, b.part_no FROM m_bom b WHERE b.fg_parts = fgParts AND b.part_no = partNo;
$$;

-- Kanban status
CREATE FUNCTION sp_get_kanban_status(kanbanCode text, kanbanClass text, partNo text, serialNo text, remainderClass text DEFAULT NULL)
RETURNS TABLE (status integer) LANGUAGE sql AS $$
    SELECT k.status FROM m_kanban k
    WHERE k.kanban_code = kanbanCode AND k.kanban_class = kanbanClass AND k.part_no = partNo AND k.serial_no = serialNo;
$$;

CREATE FUNCTION sp_update_status_kanban_HT(kanbanCode text, kanbanClass text, partNo text, serialNo text, userId text, status integer,
    remainderClass text DEFAULT NULL) RETURNS SETOF integer LANGUAGE sql AS $$
    UPDATE m_kanban k SET status = sp_update_status_kanban_HT.status, updated_by = userId, updated_at = now()
    WHERE k.kanban_code = kanbanCode AND k.kanban_class = kanbanClass AND k.part_no = partNo AND k.serial_no = serialNo;
    SELECT 1 WHERE false;
$$;

-- Inbound
CREATE FUNCTION sp_insert_Inbound(partNo text, locationId text, serial text, qtySerial numeric, userId text,
    kanbanCode text, kanbanClass text, remainderClass text, kind text DEFAULT 'STORE') RETURNS SETOF integer LANGUAGE sql AS $$
    INSERT INTO t_inbound (kind, part_no, location_id, serial_no, qty, kanban_code, kanban_class, remainder_class, user_id)
    VALUES (kind, partNo, locationId, serial, qtySerial, kanbanCode, kanbanClass, remainderClass, userId);
    INSERT INTO t_stock AS s (part_no, serial_no, location_id, qty, kanban_code, kanban_class, remainder_class, updated_by, updated_at)
    VALUES (partNo, serial, locationId, qtySerial, kanbanCode, kanbanClass, remainderClass, userId, now())
    ON CONFLICT (part_no, serial_no) DO UPDATE SET qty = s.qty + EXCLUDED.qty, location_id = EXCLUDED.location_id,
        updated_by = EXCLUDED.updated_by, updated_at = EXCLUDED.updated_at;
    SELECT 1 WHERE false;
$$;

CREATE FUNCTION sp_insert_ReInbound(partNo text, locationId text, serial text, qtySerial numeric, userId text,
    kanbanCode text, kanbanClass text, remainderClass text) RETURNS SETOF integer LANGUAGE sql AS $$
    SELECT * FROM sp_insert_Inbound(partNo, locationId, serial, qtySerial, userId, kanbanCode, kanbanClass, remainderClass, 'RE');
$$;

CREATE FUNCTION sp_get_outbound(partNo text, serialNo text, kanbanCode text, kanbanClass text, remainderClass text)
RETURNS TABLE (part_no text, serial_no text, qty numeric) LANGUAGE sql AS $$
    SELECT o.part_no, o.serial_no, o.qty FROM t_outbound o
    WHERE o.part_no = partNo AND o.serial_no = serialNo ORDER BY o.id DESC LIMIT 1;
$$;

-- Outbound
CREATE FUNCTION sp_get_Inbound_part(partNo text, serialNo text, qtyScan numeric, kanbanCode text, kanbanClass text, remainderClass text)
RETURNS TABLE (part_no text, serial_no text, location_id text, qty numeric) LANGUAGE sql AS $$
    SELECT s.part_no, s.serial_no, s.location_id, s.qty FROM t_stock s
    WHERE s.part_no = partNo AND s.serial_no = serialNo AND s.qty >= qtyScan;
$$;

CREATE FUNCTION sp_get_Inbound_part_ReOutbound(partNo text, serialNo text, qtyScan numeric, kanbanCode text, kanbanClass text, remainderClass text)
RETURNS TABLE (part_no text, serial_no text, location_id text, qty numeric) LANGUAGE sql AS $$
    SELECT s.part_no, s.serial_no, s.location_id, s.qty FROM t_stock s
    WHERE s.part_no = partNo AND s.serial_no = serialNo AND s.qty > 0;
$$;

CREATE FUNCTION sp_insert_Outbound(partNo text, serial text, qtySerial numeric, userId text, kanbanCode text, kanbanClass text,
    remainderClass text, kind text DEFAULT 'STORE') RETURNS SETOF integer LANGUAGE sql AS $$
    INSERT INTO t_outbound (kind, part_no, serial_no, qty, kanban_code, kanban_class, remainder_class, user_id)
    VALUES (kind, partNo, serial, qtySerial, kanbanCode, kanbanClass, remainderClass, userId);
    UPDATE t_stock s SET qty = s.qty - qtySerial, updated_by = userId, updated_at = now()
    WHERE s.part_no = partNo AND s.serial_no = serial;
    SELECT 1 WHERE false;
$$;

CREATE FUNCTION sp_update_Outbound(partNo text, serial text, qtySerial numeric, userId text, kanbanCode text, kanbanClass text,
    remainderClass text) RETURNS SETOF integer LANGUAGE sql AS $$
    SELECT * FROM sp_insert_Outbound(partNo, serial, qtySerial, userId, kanbanCode, kanbanClass, remainderClass, 'RE');
$$;

CREATE FUNCTION sp_insert_Store_Outbound(store_kanban text, store_parts_no text, store_serial_no text, store_qty numeric, store_status text,
    pickup_kanban text, pickup_parts_no text, pickup_serial_no text, pickup_qty numeric, pickup_status text, userId text)
RETURNS SETOF integer LANGUAGE sql AS $$
    INSERT INTO t_store_outbound (store_kanban, store_parts_no, store_serial_no, store_qty, store_status,
        pickup_kanban, pickup_parts_no, pickup_serial_no, pickup_qty, pickup_status, user_id)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11);
    SELECT 1 WHERE false;
$$;

-- Production
CREATE FUNCTION sp_insert_Production_Inbound(parts_no text, line text, FGparts text, serialNo text, qtySerial numeric, statusSerial text,
    userId text, kanbanCode text, kanbanClass text, remainderClass text, FGpartsKanban text) RETURNS SETOF integer LANGUAGE sql AS $$
    INSERT INTO t_production_inbound (parts_no, line, fg_parts, serial_no, qty, status_serial, user_id,
        kanban_code, kanban_class, remainder_class, fg_parts_kanban, status)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, 1);
    SELECT 1 WHERE false;
$$;

CREATE FUNCTION sp_insert_Production_Outbound(parts_no text, line text, FGparts text, serialNo text, qtySerial numeric, statusSerial text,
    userId text, kanbanCode text, kanbanClass text, remainderClass text, FGpartsKanban text) RETURNS SETOF integer LANGUAGE sql AS $$
    INSERT INTO t_production_outbound (parts_no, line, fg_parts, serial_no, qty, status_serial, user_id,
        kanban_code, kanban_class, remainder_class, fg_parts_kanban)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11);
    SELECT 1 WHERE false;
$$;

CREATE FUNCTION sp_update_status_kanban_HT_production(FGKanban text, userId text, status integer) RETURNS SETOF integer LANGUAGE sql AS $$
    UPDATE t_production_inbound p SET status = $3 WHERE p.fg_parts_kanban = FGKanban;
    SELECT 1 WHERE false;
$$;

-- Kanban Transfer and KANBAN Registration
CREATE FUNCTION sp_insert_Kanban_Transfer(temp_kanban text, temp_parts_no text, temp_serial_no text, temp_qty numeric, temp_status text,
    temp_kanbanCode text, temp_kanbanClass text, temp_remainderClass text,
    normal_kanban text, normal_parts_no text, normal_serial_no text, normal_qty numeric, normal_status text,
    normal_kanbanCode text, normal_kanbanClass text, normal_remainderClass text, userId text) RETURNS SETOF integer LANGUAGE sql AS $$
    INSERT INTO t_kanban_transfer (temp_kanban, temp_parts_no, temp_serial_no, temp_qty, temp_status,
        temp_kanban_code, temp_kanban_class, temp_remainder_class,
        normal_kanban, normal_parts_no, normal_serial_no, normal_qty, normal_status,
        normal_kanban_code, normal_kanban_class, normal_remainder_class, user_id)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17);
    SELECT 1 WHERE false;
$$;

CREATE FUNCTION sp_insert_KB(PDSNo text, HTID text, userName text, logDate text, logTime text, CustomerKB text, CustomerQty text,
    SKTKB text, SKTQTY text, ResultKB text, ResultQT text, Approve text, SKTKBSerial text, customerName text)
RETURNS SETOF integer LANGUAGE sql AS $$
    INSERT INTO t_kb_record (pds_no, ht_id, user_name, log_date, log_time, customer_kb, customer_qty, skt_kb, skt_qty,
        result_kb, result_qt, approve, skt_kb_serial, customer_name)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14);
    SELECT 1 WHERE false;
$$;

-- Stock
CREATE FUNCTION sp_get_Stock_Change_table(partNo text, serial text)
RETURNS TABLE (part_no text, serial_no text, location_id text, qty numeric) LANGUAGE sql AS $$
    SELECT s.part_no, s.serial_no, s.location_id, s.qty FROM t_stock s
    WHERE s.part_no = partNo AND s.serial_no = serial AND s.qty > 0;
$$;

CREATE FUNCTION sp_update_change_stock(partNo text, locationId text, serial text, qtySerial numeric, userId text)
RETURNS SETOF integer LANGUAGE sql AS $$
    INSERT INTO t_stock_change (part_no, serial_no, from_location, to_location, qty, user_id)
    SELECT s.part_no, s.serial_no, s.location_id, locationId, qtySerial, userId FROM t_stock s
    WHERE s.part_no = partNo AND s.serial_no = serial;
    UPDATE t_stock s SET location_id = locationId, updated_by = userId, updated_at = now()
    WHERE s.part_no = partNo AND s.serial_no = serial;
    SELECT 1 WHERE false;
$$;

-- A row type rather than RETURNS TABLE: the output column qty would clash with the parameter qty.
CREATE TYPE stock_taking_row AS ("DRow" bigint, item_id text, location_id text, qty numeric, st_qty numeric);

CREATE FUNCTION sp_get_Stock_Taking_table_HT(takingMonth text, partNo text, serialNo text, qty numeric, userId text)
RETURNS SETOF stock_taking_row LANGUAGE plpgsql AS $$
DECLARE
    target text;
BEGIN
    IF partNo <> '' THEN
        SELECT s.location_id INTO target FROM t_stock s WHERE s.part_no = partNo AND s.serial_no = serialNo;
        IF target IS NULL OR NOT EXISTS (SELECT 1 FROM t_stock_taking t WHERE t.taking_month = takingMonth
                AND t.item_id = partNo AND t.location_id = target) THEN
            SELECT min(t.location_id) INTO target FROM t_stock_taking t WHERE t.taking_month = takingMonth AND t.item_id = partNo;
        END IF;
        UPDATE t_stock_taking t SET st_qty = t.st_qty + sp_get_Stock_Taking_table_HT.qty, updated_by = userId, updated_at = now()
        WHERE t.taking_month = takingMonth AND t.item_id = partNo AND t.location_id = target;
    END IF;
    RETURN QUERY SELECT row_number() OVER (ORDER BY t.item_id, t.location_id), t.item_id, t.location_id, t.qty, t.st_qty
        FROM t_stock_taking t
        WHERE t.taking_month = takingMonth AND (partNo = '' OR t.item_id = partNo)
        ORDER BY t.item_id, t.location_id;
END;
$$;

CREATE FUNCTION sp_confirm_Stock_Taking_table(takingMonth text, partNo text, location text, qty numeric, userId text)
RETURNS SETOF integer LANGUAGE sql AS $$
    UPDATE t_stock_taking t SET confirmed = 1, updated_by = userId, updated_at = now()
    WHERE t.taking_month = takingMonth AND t.item_id = partNo AND t.location_id = $3;
    SELECT 1 WHERE false;
$$;

-- Inbound Inspection
CREATE FUNCTION sp_get_Inbound_Inspection_Part(dateFrom timestamp, dateTo timestamp) RETURNS TABLE (parts_no text) LANGUAGE sql AS $$
    SELECT DISTINCT s.parts_no FROM t_inspection_schedule s
    WHERE s.plan_date BETWEEN dateFrom::date AND dateTo::date ORDER BY s.parts_no;
$$;

CREATE FUNCTION sp_get_Inbound_Inspection_table(dateFrom timestamp, dateTo timestamp, part text, exceptComplete integer)
RETURNS TABLE ("PRow" bigint, "PDate" date, "SName" text, "Partno" text, "Qty" numeric, "Status" text, "ActQty" numeric, "IdPS" integer)
LANGUAGE sql AS $$
    SELECT row_number() OVER (ORDER BY s.plan_date, s.prod_schd_id), s.plan_date, s.s_name, s.parts_no, s.qty, s.status, s.act_qty, s.prod_schd_id
    FROM t_inspection_schedule s
    WHERE s.plan_date BETWEEN dateFrom::date AND dateTo::date AND (part = '' OR s.parts_no = part)
      AND (exceptComplete <> 1 OR s.status IS DISTINCT FROM 'Completed')
    ORDER BY s.plan_date, s.prod_schd_id;
$$;

CREATE FUNCTION sp_get_Inspection_Detail_table(prod_schd_id integer)
RETURNS TABLE ("DRow" bigint, "serialNo" text, "qtySerial" numeric, "statusSerial" text, kanban_code text, kanban_class text, remainder_class text)
LANGUAGE sql AS $$
    SELECT row_number() OVER (ORDER BY d.id), d.serial_no, d.qty, d.status, d.kanban_code, d.kanban_class, d.remainder_class
    FROM t_inspection_detail d WHERE d.prod_schd_id = $1 ORDER BY d.id;
$$;

CREATE FUNCTION sp_get_Inspection_Detail_duplicate(prod_schd_id integer, serialNo text)
RETURNS TABLE (id integer, serial_no text) LANGUAGE sql AS $$
    SELECT d.id, d.serial_no FROM t_inspection_detail d WHERE d.prod_schd_id = $1 AND d.serial_no = serialNo;
$$;

CREATE FUNCTION sp_insert_Inspection_Detail(prod_schd_id integer, parts_no text, serialNo text, qtySerial numeric, statusSerial text,
    userId text, kanbanCode text, kanbanClass text, remainderClass text) RETURNS SETOF integer LANGUAGE sql AS $$
    INSERT INTO t_inspection_detail (prod_schd_id, parts_no, serial_no, qty, status, user_id, kanban_code, kanban_class, remainder_class)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9);
    SELECT 1 WHERE false;
$$;

CREATE FUNCTION sp_delete_Inspection_Detail(prod_schd_id integer, serialNo text, qtySerial numeric, status text)
RETURNS SETOF integer LANGUAGE sql AS $$
    DELETE FROM t_inspection_detail WHERE id = (SELECT max(d.id) FROM t_inspection_detail d
        WHERE d.prod_schd_id = $1 AND d.serial_no = serialNo AND d.qty = qtySerial AND d.status = $4);
    SELECT 1 WHERE false;
$$;

CREATE FUNCTION sp_deleteAll_Inspection_Detail(prod_schd_id integer) RETURNS SETOF integer LANGUAGE sql AS $$
    DELETE FROM t_inspection_detail d WHERE d.prod_schd_id = $1;
    SELECT 1 WHERE false;
$$;

CREATE FUNCTION sp_update_status_Inbound_Inspection(prod_schd_id integer, userId text, status text) RETURNS SETOF integer LANGUAGE sql AS $$
    UPDATE t_inspection_schedule s SET status = $3, updated_by = userId, updated_at = now(),
        act_qty = (SELECT coalesce(sum(d.qty), 0) FROM t_inspection_detail d WHERE d.prod_schd_id = $1 AND d.status = 'OK')
    WHERE s.prod_schd_id = $1;
    SELECT 1 WHERE false;
$$;
