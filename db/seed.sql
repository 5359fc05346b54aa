-- What lets a user in: one operator and one leader.
INSERT INTO m_user (user_id, password, user_name, leader_flag) VALUES
    ('user01', '1234', 'Operator', 0),
    ('leader01', '1234', 'Leader', 1);

-- Sample masters to try each job on (README, Use). Kanban codes: 1 material, 2 molding store, 7 pick-up,
-- 5 temporary (class 2), 6 normal, 8 FG. Status 1 = in store, 0 = out.
INSERT INTO m_location (location_id) VALUES ('LOC-A'), ('LOC-B');
INSERT INTO m_item_location (part_no, location_id) VALUES ('P-100', 'LOC-A');
INSERT INTO m_bom (fg_parts, part_no) VALUES ('FG-100', 'P-100');
INSERT INTO m_kanban (kanban_code, kanban_class, remainder_class, part_no, serial_no, qty, status) VALUES
    ('1', '1', '0', 'P-100', 'S-001', 5, 0),
    ('1', '1', '0', 'P-100', 'S-002', 5, 0),
    ('1', '1', '0', 'P-100', 'S-003', 5, 0),
    ('1', '1', '0', 'P-100', 'S-004', 5, 0),
    ('1', '1', '0', 'P-100', 'S-010', 10, 1),
    ('1', '1', '0', 'P-100', 'S-011', 10, 1),
    ('2', '1', '0', 'P-200', 'M-001', 4, 1),
    ('7', '1', '0', 'P-200', 'K-001', 4, 0),
    ('8', '1', '0', 'FG-100', 'F-001', 4, 1),
    ('8', '1', '0', 'FG-100', 'F-002', 4, 1),
    ('5', '2', '0', 'P-300', 'T-001', 4, 1),
    ('6', '1', '0', 'P-300', 'N-001', 4, 0);
INSERT INTO t_stock (part_no, serial_no, location_id, qty, kanban_code, kanban_class, remainder_class) VALUES
    ('P-100', 'S-010', 'LOC-A', 10, '1', '1', '0'),
    ('P-100', 'S-011', 'LOC-A', 10, '1', '1', '0'),
    ('P-200', 'M-001', 'LOC-A', 8, '2', '1', '0'),
    ('FG-100', 'F-001', 'LOC-B', 12, '8', '1', '0');
-- Planned for the day and the month the database is made.
INSERT INTO t_inspection_schedule (plan_date, s_name, parts_no, qty) VALUES (current_date, 'SUP-A', 'P-100', 10);
INSERT INTO t_stock_taking (taking_month, item_id, location_id, qty) VALUES
    (to_char(current_date, 'YYYYMM'), 'P-100', 'LOC-A', 20),
    (to_char(current_date, 'YYYYMM'), 'P-200', 'LOC-A', 8);
